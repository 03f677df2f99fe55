#pragma warning disable CS0108

#pragma warning disable CS1591

namespace TelraVik {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// ANPR SDK COM object
    /// </summary>
    [ComImport()]
    [Guid("E5B05BDF-0472-4235-9653-368A2E749FF3")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("TelraVik._IANPREngineEvents\0\0")]
    public class ANPREngineClass : IANPREngine, ANPREngine, _IANPREngineEvents_Event
    {
        
        /// <summary>
        /// Reads image from file
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReadFromFile([MarshalAs(UnmanagedType.BStr)] string fileName, int customData);
        
        /// <summary>
        /// Reads image from 32-bpp bitmap
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReadFromBitmap(int hBmp, int customData);
        
        /// <summary>
        /// Reads image from device independent bitmap (DIB)
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReadFromDIB(int hDIB, int customData);
        
        /// <summary>
        /// Reads image from byte array containing in-memory image file (e.g. JPEG)
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReadFromMemFile([MarshalAs(UnmanagedType.Struct)] object fileData, int dataLen, int customData);
        
        /// <summary>
        /// Sets scanning area in the image
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetScanRectangle(int left, int top, int right, int bottom);
        
        /// <summary>
        /// Sets default country
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetCountryCode([MarshalAs(UnmanagedType.BStr)] string countryCode);
        
        /// <summary>
        /// Initializes ANPR engine
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init(bool bVideo);
        
        /// <summary>
        /// Returns human-readable text of the last error
        /// </summary>
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetLastErrorText([MarshalAs(UnmanagedType.BStr)] ref string errorText);
        
        /// <summary>
        /// Reads image from the given uncompressed image buffer
        /// </summary>
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReadFromBuffer(int pBuffer, int width, int height, int stride, int bpp, int customData);
        
        /// <summary>
        /// Sets the image to be used as plate mask in recognition process
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetMaskFromFile([MarshalAs(UnmanagedType.BStr)] string imageFileName);
        
        /// <summary>
        /// Sets the image to be used as plate mask in recognition process
        /// </summary>
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetMaskFromBitmap(int hBitmap);
        
        /// <summary>
        /// Resets recognition settings to default
        /// </summary>
        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Reset();
        
        /// <summary>
        /// Sets adition ANPR SDK library options
        /// </summary>
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetXOption([MarshalAs(UnmanagedType.BStr)] string optionName, [MarshalAs(UnmanagedType.BStr)] string value);
        
        /// <summary>
        /// Subscriptions go through the COM event source named in ComSourceInterfaces, which needs
        /// the runtime-created event provider.
        /// </summary>
        public virtual extern event _IANPREngineEvents_FrameProcessingCompletedEventHandler FrameProcessingCompleted;
    }
}

#pragma warning restore CS1591
