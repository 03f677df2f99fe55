/*
 * Checks the event providers that connect engine and video-capture events to .NET delegates, using
 * EngineStandIn and VideoCaptureStandIn as event sources. The private m_ConnectionPoint field is
 * read through reflection to see whether a provider is currently connected. It should become null
 * when the last handler is removed or the provider is disposed, and non-null again when a handler
 * is added.
 */
using System.Collections.Generic;
using System.Reflection;
using TelraVik;
using TelraVikSdk;
using Xunit;

namespace Tests
{
    public class TelraVikTests
    {
        private static object ConnectionPoint(object provider)
        {
            // GetField returns null if the field is absent, so a renamed field makes this throw
            // NullReferenceException.
            return provider.GetType().GetField("m_ConnectionPoint", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(provider);
        }

        [Fact]
        public void EngineEventsReachTheHandlerOnceForEachAdd()
        {
            EngineStandIn engine = new EngineStandIn();
            List<string> calls = new List<string>();
            // Records each call as "data plate" so both event arguments can be compared as text.
            _IANPREngineEvents_FrameProcessingCompletedEventHandler handler = (data, plate) => calls.Add(data + " " + plate);
            _IANPREngineEvents_EventProvider provider = new _IANPREngineEvents_EventProvider(engine);

            ((_IANPREngineEvents_Event)provider).FrameProcessingCompleted += handler;
            engine.ReadFromFile("car.jpg", 7);
            Assert.Equal(new[] { "7 False" }, calls);

            provider.remove_FrameProcessingCompleted(handler);
            // Removing the only handler drops the connection point, so the next read raises
            // nothing.
            Assert.Null(ConnectionPoint(provider));
            engine.ReadFromFile("car.jpg", 8);
            Assert.Single(calls);

            // Adding again reconnects, and an event raised from ReadFromBitmap reaches the same
            // handler.
            provider.add_FrameProcessingCompleted(handler);
            Assert.NotNull(ConnectionPoint(provider));
            engine.ReadFromBitmap(0, 9);
            Assert.Equal(new[] { "7 False", "9 False" }, calls);
        }

        [Fact]
        public void VideoEventsReachTheirOwnHandlers()
        {
            VideoCaptureStandIn video = new VideoCaptureStandIn();
            List<string> calls = new List<string>();
            _IVideoCaptureEvents_EventProvider provider = new _IVideoCaptureEvents_EventProvider(video);
            provider.add_VideoStarted(() => calls.Add("started"));
            provider.add_FrameReceived(frame => calls.Add("frame " + frame));
            provider.add_VideoStopped(() => calls.Add("stopped"));

            video.StartCaptureFromFile("traffic.avi");
            video.StopCapture();

            // Each event reached only its own delegate, in the order the capture raised them.
            Assert.Equal(new[] { "started", "frame 1", "stopped" }, calls);
        }

        [Fact]
        public void RemovingAHandlerNeverAddedDoesNothing()
        {
            VideoCaptureStandIn video = new VideoCaptureStandIn();
            int calls = 0;
            _IVideoCaptureEvents_EventProvider provider = new _IVideoCaptureEvents_EventProvider(video);
            // Removing a delegate that was never added must not throw.
            provider.remove_VideoStopped(() => calls++);

            provider.add_VideoStopped(() => calls++);
            // A different lambda is a different delegate, so this removal leaves the added handler
            // in place and the count ends at 1.
            provider.remove_VideoStopped(() => calls--);
            video.StopCapture();

            Assert.Equal(1, calls);
        }

        [Fact]
        public void DisposeUnadvisesEverySink()
        {
            EngineStandIn engine = new EngineStandIn();
            VideoCaptureStandIn video = new VideoCaptureStandIn();
            int calls = 0;
            _IANPREngineEvents_EventProvider engineEvents = new _IANPREngineEvents_EventProvider(engine);
            _IVideoCaptureEvents_EventProvider videoEvents = new _IVideoCaptureEvents_EventProvider(video);
            // Two handlers on one event, both expected to stop firing after Dispose.
            engineEvents.add_FrameProcessingCompleted((data, plate) => calls++);
            engineEvents.add_FrameProcessingCompleted((data, plate) => calls++);
            videoEvents.add_VideoStarted(() => calls++);
            videoEvents.add_FrameReceived(frame => calls++);

            engineEvents.Dispose();
            videoEvents.Dispose();
            engine.ReadFromFile("car.jpg", 1);
            video.StartCapture();

            Assert.Equal(0, calls);
            Assert.Null(ConnectionPoint(engineEvents));
            Assert.Null(ConnectionPoint(videoEvents));
        }

        [Fact]
        public void EachSinkHelperCallsOnlyItsOwnDelegate()
        {
            List<string> calls = new List<string>();
            // Only the frame delegate is set; the other sink methods must tolerate their null
            // delegates.
            _IVideoCaptureEvents_SinkHelper frames = new _IVideoCaptureEvents_SinkHelper();
            frames.m_FrameReceivedDelegate = frame => calls.Add("frame " + frame);
            frames.VideoStarted();
            frames.VideoStopped();
            frames.FrameReceived(4);

            _IANPREngineEvents_SinkHelper empty = new _IANPREngineEvents_SinkHelper();
            // A sink helper with no delegate at all ignores the call.
            empty.FrameProcessingCompleted(1, true);

            Assert.Equal(new[] { "frame 4" }, calls);
        }
    }
}
