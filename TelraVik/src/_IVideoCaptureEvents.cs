/*
 * Declares the callbacks that a native video capture object makes through IDispatch: one for each
 * received frame, which carries a bitmap handle, and one each for when video starts and stops.
 */
namespace TelraVik
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dispatch event interface; the DispId values must match the native source for events to reach
    /// handlers.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("DC826BE0-E835-41DA-BB82-F3ABBAADC5E6"), TypeLibType(TypeLibTypeFlags.FDispatchable), ComImport]
    public interface _IVideoCaptureEvents
    {
        /// <summary>
        /// Routed by DispId 3, not by position, so reordering these declarations leaves handler
        /// binding unchanged.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void VideoStopped();
        /// <summary>
        /// The bitmap handle crosses as an OLE_HANDLE typed as a 32-bit int.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void FrameReceived([In, ComAliasName("stdole.OLE_HANDLE")] int hBitmap);
        /// <summary>
        /// DispId 2 sits between FrameReceived (1) and VideoStopped (3).
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void VideoStarted();
    }
}
