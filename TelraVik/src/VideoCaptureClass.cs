/*
 * Exposes a native video-capture COM object to managed code. Creating the class instantiates the
 * coclass registered under its Guid, and each method call is forwarded to the native object by
 * DispId. The three events let callers receive frame, start and stop notifications raised by that
 * object.
 */
namespace TelraVik
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM coclass wrapper; members have no managed body, the runtime forwards each call to the
    /// native object by the given DispId. ClassInterfaceType.None means no class interface is generated.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("TelraVik._IVideoCaptureEvents\0\0"), Guid("4A85D6AC-F3A7-4892-807D-F453B0D153B1"), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl), ComImport]
    public class VideoCaptureClass : IVideoCapture, VideoCapture, _IVideoCaptureEvents_Event
    {
        /// <summary>
        /// DispIds are how the native object identifies members, so keep each value unchanged even
        /// though the numbering here does not follow declaration order.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StartCapture();
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StopCapture();
        /// <summary>
        /// fileName crosses to native code as a COM BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
        public virtual extern void StartCaptureFromFile([MarshalAs(UnmanagedType.BStr)] string fileName);
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowVideoCodecProperties();
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowOutputProperties();
        /// <summary>
        /// Accessor of an indexed property (SpecialName): the int index is passed in, and the
        /// result returns as a BSTR converted to a managed string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        public virtual extern string get_VideoCodecs([In] int index);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowDeviceProperties();

        /// <summary>
        /// These extern events have no managed backing field; the runtime connects handlers to the
        /// native event source named in ComSourceInterfaces.
        /// </summary>
        public virtual extern event _IVideoCaptureEvents_FrameReceivedEventHandler FrameReceived;

        public virtual extern event _IVideoCaptureEvents_VideoStartedEventHandler VideoStarted;

        public virtual extern event _IVideoCaptureEvents_VideoStoppedEventHandler VideoStopped;
    }
}
