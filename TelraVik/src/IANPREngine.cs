#pragma warning disable CS0108

#pragma warning disable CS1591

namespace TelraVik {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// Main interface of ANPR SDK object
    /// </summary>
    [ComImport()]
    [Guid("6792EB63-44F3-436D-AF22-790727FA15F6")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface IANPREngine
    {
        
        /// <summary>
        /// Reads image from file
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReadFromFile([MarshalAs(UnmanagedType.BStr)] string fileName, int customData);
        
        /// <summary>
        /// Reads image from 32-bpp bitmap
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReadFromBitmap(int hBmp, int customData);
        
        /// <summary>
        /// Reads image from device independent bitmap (DIB)
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReadFromDIB(int hDIB, int customData);
        
        /// <summary>
        /// Reads image from byte array containing in-memory image file (e.g. JPEG)
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReadFromMemFile([MarshalAs(UnmanagedType.Struct)] object fileData, int dataLen, int customData);
        
        /// <summary>
        /// Sets scanning area in the image
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetScanRectangle(int left, int top, int right, int bottom);
        
        /// <summary>
        /// Sets default country
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetCountryCode([MarshalAs(UnmanagedType.BStr)] string countryCode);
        
        /// <summary>
        /// Initializes ANPR engine
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Init(bool bVideo);
        
        /// <summary>
        /// Returns human-readable text of the last error
        /// </summary>
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetLastErrorText([MarshalAs(UnmanagedType.BStr)] ref string errorText);
        
        /// <summary>
        /// Reads image from the given uncompressed image buffer
        /// </summary>
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReadFromBuffer(int pBuffer, int width, int height, int stride, int bpp, int customData);
        
        /// <summary>
        /// Sets the image to be used as plate mask in recognition process
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetMaskFromFile([MarshalAs(UnmanagedType.BStr)] string imageFileName);
        
        /// <summary>
        /// Sets the image to be used as plate mask in recognition process
        /// </summary>
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetMaskFromBitmap(int hBitmap);
        
        /// <summary>
        /// Resets recognition settings to default
        /// </summary>
        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Reset();
        
        /// <summary>
        /// Sets adition ANPR SDK library options
        /// </summary>
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetXOption([MarshalAs(UnmanagedType.BStr)] string optionName, [MarshalAs(UnmanagedType.BStr)] string value);
    }
}

#pragma warning restore CS1591
