/*
 * Parameterless handler signature for the native VideoStopped event notification.
 */
namespace TelraVik
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IVideoCaptureEvents_VideoStoppedEventHandler();
}
