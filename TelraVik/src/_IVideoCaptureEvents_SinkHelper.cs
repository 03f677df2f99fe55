#pragma warning disable CS0108

#pragma warning disable CS1591

namespace TelraVik
{
    using System.Reflection.Emit;
    using System.Runtime.ConstrainedExecution;
    using System.Runtime.InteropServices;
    using System.Runtime.Versioning;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// An Express Class to Implement Sink for _IVideoCaptureEvents Events
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IVideoCaptureEvents_SinkHelper : TelraVik._IVideoCaptureEvents
    {
        // Needed to uniquely identify each delegate in multicast.
        public int m_dwCookie;

        // For each event, creates a delegate of user's type (OnClickEventHandler, OnDblClickEventHandler...) which is
        // set to null.
        public _IVideoCaptureEvents_FrameReceivedEventHandler m_FrameReceivedDelegate;

        /// <summary>
        /// Each sink helper carries exactly one non-null delegate; the other two stay null so a
        /// sink advised for one event ignores the others.
        /// </summary>
        public _IVideoCaptureEvents_VideoStartedEventHandler m_VideoStartedDelegate;

        public _IVideoCaptureEvents_VideoStoppedEventHandler m_VideoStoppedDelegate;

        /// <summary>
        /// dispid:4
        /// </summary>
        /// <param name="a">VARIANT a</param>

        public void FrameReceived(int a)
        {
            // The engine calls every advised sink for every event, so a helper whose delegate for
            // this event is null must do nothing.
            if (m_FrameReceivedDelegate != null)
            {
                m_FrameReceivedDelegate(a);
            }
        }

        /// <summary>
        /// dispid:1
        /// </summary>
        /// <returns>void</returns>
        public void VideoStarted()
        {
            // Same rule as FrameReceived: only the helper advised for VideoStarted has this
            // delegate set.
            if (m_VideoStartedDelegate != null)
            {
                m_VideoStartedDelegate();
            }
        }

        /// <summary>
        /// dispid:2
        /// </summary>
        /// <returns>void</returns>
        public void VideoStopped()
        {
            // Same rule: only the helper advised for VideoStopped has this delegate set.
            if (m_VideoStoppedDelegate != null)
            {
                m_VideoStoppedDelegate();
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        internal _IVideoCaptureEvents_SinkHelper()
        {
            // The cookie stays 0 until Advise returns a real one; remove_* reads it only after it
            // has been set.
            m_dwCookie = 0;
            m_FrameReceivedDelegate = null;
            m_VideoStartedDelegate = null;
            m_VideoStoppedDelegate = null;
        }
    }
}

#pragma warning restore CS1591
