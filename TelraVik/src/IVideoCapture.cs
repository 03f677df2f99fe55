#pragma warning disable CS0108

#pragma warning disable CS1591

namespace TelraVik {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// Main interface of ANPR SDK video auto-recognition module
    /// </summary>
    [ComImport()]
    [Guid("1D8ED214-92A2-4238-9601-1E976E4727EE")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface IVideoCapture
    {
        
        /// <summary>
        /// Opens video-stream (web-camera) and starts sending frames for recognition
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StartCapture();
        
        /// <summary>
        /// Closes video-stream and stops capturing process
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StopCapture();
        
        /// <summary>
        /// Displays a dialog with properties of current video-device
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ShowDeviceProperties();
        
        /// <summary>
        /// Displays a dialog with properties of output pin
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ShowOutputProperties();
        
        /// <summary>
        /// Sets file to be used instead of web-camera
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StartCaptureFromFile([MarshalAs(UnmanagedType.BStr)] string fileName);
        
        /// <summary>
        /// Returns the name of available video codec
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_VideoCodecs([In] int index);
        
        /// <summary>
        /// The DispIds skip from 10 to 14, so new members must take ids from the type library
        /// rather than the next free number.
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ShowVideoCodecProperties();
    }
}

#pragma warning restore CS1591
