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
    /// An Express Class to Implement Sink for _IANPREngineEvents Events
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IANPREngineEvents_SinkHelper : TelraVik._IANPREngineEvents
    {
        // Needed to uniquely identify each delegate in multicast.
        public int m_dwCookie;

        // For each event, creates a delegate of user's type (OnClickEventHandler, OnDblClickEventHandler...) which is
        // set to null.
        public _IANPREngineEvents_FrameProcessingCompletedEventHandler m_FrameProcessingCompletedDelegate;

        /// <summary>
        /// dispid:5
        /// </summary>
        /// <param name="a">VARIANT a</param>
        /// <param name="b">VARIANT b</param>
        public void FrameProcessingCompleted(int a, bool b)
        {
            // The engine calls every advised sink, so a helper without this delegate must do
            // nothing.
            if (m_FrameProcessingCompletedDelegate != null)
            {
                m_FrameProcessingCompletedDelegate(a, b);
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        internal _IANPREngineEvents_SinkHelper()
        {
            // The cookie stays 0 until Advise returns a real one.
            m_dwCookie = 0;
            m_FrameProcessingCompletedDelegate = null;
        }
    }
}

#pragma warning restore CS1591
