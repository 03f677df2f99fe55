namespace TelraVik
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Managed events of _IANPREngineEvents; the runtime routes += and -= to the provider.
    /// </summary>
    [ComEventInterface(typeof(_IANPREngineEvents), typeof(_IANPREngineEvents_EventProvider)), ComVisible(false)]
    public interface _IANPREngineEvents_Event
    {
        event _IANPREngineEvents_FrameProcessingCompletedEventHandler FrameProcessingCompleted;
    }

    /// <summary>
    /// Managed events of _IVideoCaptureEvents; the runtime routes += and -= to the provider.
    /// </summary>
    [ComEventInterface(typeof(_IVideoCaptureEvents), typeof(_IVideoCaptureEvents_EventProvider)), ComVisible(false)]
    public interface _IVideoCaptureEvents_Event
    {
        event _IVideoCaptureEvents_FrameReceivedEventHandler FrameReceived;
        event _IVideoCaptureEvents_VideoStartedEventHandler VideoStarted;
        event _IVideoCaptureEvents_VideoStoppedEventHandler VideoStopped;
    }
}
