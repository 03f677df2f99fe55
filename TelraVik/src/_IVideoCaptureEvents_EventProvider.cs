/*
 * Bridges three managed events, FrameReceived, VideoStarted and VideoStopped, to one connection
 * point of the COM object. All three kinds share m_ConnectionPoint and a single
 * m_aEventSinkHelpers list. Each added handler gets its own sink helper with only that one
 * delegate set. Because every advised helper receives every event, a helper forwards only the
 * event whose delegate it holds. Removing the last helper of any kind releases the shared
 * connection point, and the next add of any kind re-runs Init.
 */
#pragma warning disable CS0108

#pragma warning disable CS1591

namespace TelraVik {
    
    
    /// <summary>
    /// An Express Class to Implement _IVideoCaptureEventProvider
    /// </summary>
    internal sealed partial class _IVideoCaptureEvents_EventProvider : _IVideoCaptureEvents_Event, System.IDisposable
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
            // The byte array forms the fixed id that FindConnectionPoint uses to select the
            // connection point.
            System.Guid tempGuid = new System.Guid(new byte[] { 224, 107, 130, 220, 53, 232, 218, 65, 187, 130, 243, 171, 186, 173, 197, 230 });
            // The connection point comes back through the out parameter; the cast on the next line
            // does not change its type.
            m_ConnectionPointContainer.FindConnectionPoint(ref tempGuid, out tempConnectionPoint);
            m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tempConnectionPoint));
            // A new empty list replaces any earlier one. Init only runs while m_ConnectionPoint is
            // null, which is before the first add and after the last remove.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// FrameReceivedEventHandler
        /// </summary>
        public void add_FrameReceived(_IVideoCaptureEvents_FrameReceivedEventHandler handler)
        {
            // Lock.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Setup is decided by the connection point, not the list. Init sets both together,
                // and remove clears both together.
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                // Setup helper class and advise.
                _IVideoCaptureEvents_SinkHelper sinkHelper = new _IVideoCaptureEvents_SinkHelper();
                int cookie = 0;
                // The cookie returned by Advise is the only handle Unadvise accepts, so it is
                // stored on the helper.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only this delegate is set, so this helper ignores the VideoStarted and
                // VideoStopped calls it also receives.
                sinkHelper.m_FrameReceivedDelegate = handler;
                // Added to the same list as the other two event kinds, so it counts toward the
                // shared total.
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                // Unlock.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void remove_FrameReceived(_IVideoCaptureEvents_FrameReceivedEventHandler handler)
        {
            // Lock.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Search existing event sinks helpers for the handler and if found, unadvise
                // and remove the event sink helper.
                if ((m_aEventSinkHelpers != null))
                {
                    // count includes helpers of all three event kinds, not only FrameReceived
                    // ones.
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < count); index = (index + 1))
                    {
                        _IVideoCaptureEvents_SinkHelper sinkHelper = ((_IVideoCaptureEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        // Helpers advised for VideoStarted or VideoStopped hold a null
                        // m_FrameReceivedDelegate and are skipped here.
                        if (((sinkHelper.m_FrameReceivedDelegate != null) && sinkHelper.m_FrameReceivedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Example: one FrameReceived helper and one VideoStopped helper give
                            // count 2, so removing the FrameReceived one keeps the connection
                            // point. Removing the VideoStopped one afterwards sees count 1 and
                            // releases it.
                            if ((count == 1))
                            {
                                ConnectionPointRelease.Release(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // The loop stops at the first match, so a handler added twice needs
                            // two removes.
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
        /// VideoStartedEventHandler
        /// </summary>
        public void add_VideoStarted(_IVideoCaptureEvents_VideoStartedEventHandler handler)
        {
            // Lock.
            System.Threading.Monitor.Enter(this);
            try
            {
                // A VideoStarted handler added after every helper of any kind was removed rebuilds
                // the connection point here.
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                // Setup helper class and advise.
                _IVideoCaptureEvents_SinkHelper sinkHelper = new _IVideoCaptureEvents_SinkHelper();
                int cookie = 0;
                // Each VideoStarted handler is advised on its own, even when the same delegate is
                // already registered.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only m_VideoStartedDelegate is set, so this helper stays silent for frames and
                // stop notifications.
                sinkHelper.m_VideoStartedDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                // Unlock.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void remove_VideoStarted(_IVideoCaptureEvents_VideoStartedEventHandler handler)
        {
            // Lock.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Search existing event sinks helpers for the handler and if found, unadvise
                // and remove the event sink helper.
                if ((m_aEventSinkHelpers != null))
                {
                    // Because the list is shared, this scan also passes over FrameReceived and
                    // VideoStopped helpers.
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < count); index = (index + 1))
                    {
                        _IVideoCaptureEvents_SinkHelper sinkHelper = ((_IVideoCaptureEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        // The null check skips helpers created for the other two events.
                        if (((sinkHelper.m_VideoStartedDelegate != null) && sinkHelper.m_VideoStartedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // If this was the only helper left, the shared connection point and
                            // list are dropped for all three events.
                            if ((count == 1))
                            {
                                ConnectionPointRelease.Release(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                // Clearing the list makes later removes of any kind do nothing
                                // until an add runs Init again.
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
        /// VideoStoppedEventHandler
        /// </summary>
        public void add_VideoStopped(_IVideoCaptureEvents_VideoStoppedEventHandler handler)
        {
            // Lock.
            System.Threading.Monitor.Enter(this);
            try
            {
                // The same lazy setup as the other adds; whichever event is added first creates
                // the shared state.
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                // Setup helper class and advise.
                _IVideoCaptureEvents_SinkHelper sinkHelper = new _IVideoCaptureEvents_SinkHelper();
                int cookie = 0;
                // The returned cookie ties this helper to its own advise, separate from any other
                // helper holding the same delegate.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only the stop delegate is set on this helper.
                sinkHelper.m_VideoStoppedDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                // Unlock.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void remove_VideoStopped(_IVideoCaptureEvents_VideoStoppedEventHandler handler)
        {
            // Lock.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Search existing event sinks helpers for the handler and if found, unadvise
                // and remove the event sink helper.
                if ((m_aEventSinkHelpers != null))
                {
                    // The count is taken before any removal and covers all event kinds in the
                    // shared list.
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < count); index = (index + 1))
                    {
                        _IVideoCaptureEvents_SinkHelper sinkHelper = ((_IVideoCaptureEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        // Helpers for FrameReceived and VideoStarted have a null
                        // m_VideoStoppedDelegate and never match here.
                        if (((sinkHelper.m_VideoStoppedDelegate != null) && sinkHelper.m_VideoStoppedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Reached only when this helper was the sole entry in the shared list.
                            if ((count == 1))
                            {
                                ConnectionPointRelease.Release(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Breaking right after RemoveAt keeps the loop from reading past the
                            // shortened list.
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
        /// Each explicit interface event forwards to its public add and remove methods, so all
        /// three share one lock and one list.
        /// </summary>
        event _IVideoCaptureEvents_FrameReceivedEventHandler _IVideoCaptureEvents_Event.FrameReceived
        {
            add { this.add_FrameReceived(value); }
            remove { this.remove_FrameReceived(value); }
        }
        
        event _IVideoCaptureEvents_VideoStartedEventHandler _IVideoCaptureEvents_Event.VideoStarted
        {
            add { this.add_VideoStarted(value); }
            remove { this.remove_VideoStarted(value); }
        }
        
        event _IVideoCaptureEvents_VideoStoppedEventHandler _IVideoCaptureEvents_Event.VideoStopped
        {
            add { this.add_VideoStopped(value); }
            remove { this.remove_VideoStopped(value); }
        }
        
        /// <summary>
        /// Only the container reference is stored here; no COM call happens until the first handler
        /// is added.
        /// </summary>
        public _IVideoCaptureEvents_EventProvider(object objectRef)
        {
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(objectRef));
        }
        
        public void Dispose()
        {
            // UnadviseAll runs first, then SuppressFinalize removes this instance from
            // finalization.
            this.UnadviseAll();
            System.GC.SuppressFinalize(this);
        }
    }
}

#pragma warning restore CS1591
