namespace TelraVik
{
    /// <summary>
    /// The finalizer half of the provider: Dispose and the finalizer both unadvise every sink and
    /// release the connection point.
    /// </summary>
    internal sealed partial class _IANPREngineEvents_EventProvider
    {
        ~_IANPREngineEvents_EventProvider()
        {
            this.UnadviseAll();
        }

        private void UnadviseAll()
        {
            ConnectionPointRelease.UnadviseAll(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers, sinkHelper => ((_IANPREngineEvents_SinkHelper)sinkHelper).m_dwCookie);
        }
    }
}
