/*
 * Handler for FrameReceived; the int is an OLE_HANDLE value, not image data.
 */
namespace TelraVik
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IVideoCaptureEvents_FrameReceivedEventHandler([In, ComAliasName("stdole.OLE_HANDLE")] int hBitmap);
}
