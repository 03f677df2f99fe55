/*
 * Bridges the managed FrameProcessingCompleted event to a connection point of the COM object. The
 * constructor only stores the object; the first add runs Init to look up the connection point and
 * create the helper list. Each added handler gets its own sink helper, which is advised separately
 * and kept with its cookie. When the last helper is removed, both fields are cleared, so a later
 * add starts again through Init.
 */
#pragma warning disable CS0108

#pragma warning disable CS1591

namespace TelraVik {
    
    
    /// <summary>
    /// An Express Class to Implement _IANPREngineEventProvider
    /// </summary>
    internal sealed partial class _IANPREngineEvents_EventProvider : _IANPREngineEvents_Event, System.IDisposable
    {
        // A reference to the ConnectionPoint container.
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        // A Reference list to maintain references to helper classes to avoid GC.
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        // A reference to the ConnectionPoint to advise sinks on.
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Initializes a ConnectionPoint
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // The byte array forms the fixed id handed to FindConnectionPoint, which selects the
            // connection point of the container to use.
            System.Guid tempGuid = new System.Guid(new byte[] { 151, 109, 172, 80, 138, 166, 208, 79, 170, 239, 180, 7, 33, 124, 197, 128 });
            m_ConnectionPointContainer.FindConnectionPoint(ref tempGuid, out tempConnectionPoint);
            m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tempConnectionPoint));
            // The list is created here rather than in the constructor, so it is null before the
            // first add and again after the last remove.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// FrameProcessingCompletedEventHandler
        /// </summary>
        public void add_FrameProcessingCompleted(_IANPREngineEvents_FrameProcessingCompletedEventHandler handler)
        {
            // Lock.
            System.Threading.Monitor.Enter(this);
            // The try/finally releases the monitor even if Init or Advise throws.
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    // Setup is lazy: it runs on the first add, and again on the first add after
                    // every handler was removed.
                    this.Init();
                }
                // Setup helper class and advise.
                _IANPREngineEvents_SinkHelper sinkHelper = new _IANPREngineEvents_SinkHelper();
                int cookie = 0;
                // Advise returns the cookie that Unadvise needs later; a handler added twice gets
                // two helpers and two cookies.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_FrameProcessingCompletedDelegate = handler;
                // The list holds a managed reference to the helper and lets remove find it by its
                // delegate.
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                // Unlock.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void remove_FrameProcessingCompleted(_IANPREngineEvents_FrameProcessingCompletedEventHandler handler)
        {
            // Lock.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Search existing event sinks helpers for the handler and if found, unadvise
                // and remove the event sink helper.
                if ((m_aEventSinkHelpers != null))
                {
                    // count is read once. The loop breaks right after RemoveAt, so the shortened
                    // list is never indexed past its end. Only the first matching helper is
                    // removed.
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < count); index = (index + 1))
                    {
                        _IANPREngineEvents_SinkHelper sinkHelper = ((_IANPREngineEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        // Delegate Equals compares target and method. A handler that was never
                        // added matches nothing, and the call does nothing.
                        if (((sinkHelper.m_FrameProcessingCompletedDelegate != null) && sinkHelper.m_FrameProcessingCompletedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // count is the size before removal, so 1 means the list is now empty.
                            // Example: with helpers A and B, removing B (count 2) keeps the
                            // connection point; removing A next (count 1) releases it.
                            if ((count == 1))
                            {
                                ConnectionPointRelease.Release(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                // Unlock.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The explicit interface event forwards to the public methods, so both routes share the
        /// same lock and list.
        /// </summary>
        event _IANPREngineEvents_FrameProcessingCompletedEventHandler _IANPREngineEvents_Event.FrameProcessingCompleted
        {
            add { this.add_FrameProcessingCompleted(value); }
            remove { this.remove_FrameProcessingCompleted(value); }
        }
        
        /// <summary>
        /// The cast throws if objectRef is not an IConnectionPointContainer. No connection point is
        /// looked up until a handler is added.
        /// </summary>
        public _IANPREngineEvents_EventProvider(object objectRef)
        {
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(objectRef));
        }
        
        public void Dispose()
        {
            // Teardown goes through UnadviseAll, then SuppressFinalize removes this instance from
            // finalization.
            this.UnadviseAll();
            System.GC.SuppressFinalize(this);
        }
    }
}

#pragma warning restore CS1591
