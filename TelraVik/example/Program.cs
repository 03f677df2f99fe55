/*
 * Drives three SDK objects from a console program and prints what each reports. The engine and the
 * video object are each wrapped in an event provider inside a using block. Handlers are added
 * before the calls that raise events and removed before the block disposes the provider. The
 * licence object is called directly, and a COMException from AddLicenseKey is printed rather than
 * ending the program.
 */
using System;
using System.Runtime.InteropServices;
using TelraVik;

namespace TelraVikExample
{
    /// <summary>
    /// Does the host's part that the CLR does on Windows: creates the SDK's objects (here the
    /// stand-ins) and hands each to its event provider when a handler is added.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            TelraVikSdk.EngineStandIn engine = new TelraVikSdk.EngineStandIn();
            _IANPREngineEvents_FrameProcessingCompletedEventHandler completed =
                (customData, plate) => Console.WriteLine("FrameProcessingCompleted: customData " + customData + ", plate detected " + plate);
            using (_IANPREngineEvents_EventProvider events = new _IANPREngineEvents_EventProvider(engine))
            {
                // The handler is added before Init and ReadFromFile, so events raised by those
                // calls can reach it.
                events.add_FrameProcessingCompleted(completed);
                engine.Init(false);
                engine.ReadFromFile("car.jpg", 42);
                events.remove_FrameProcessingCompleted(completed);
            }

            TelraVikSdk.VideoCaptureStandIn video = new TelraVikSdk.VideoCaptureStandIn();
            _IVideoCaptureEvents_VideoStartedEventHandler started = () => Console.WriteLine("VideoStarted");
            _IVideoCaptureEvents_FrameReceivedEventHandler frame = hBitmap => Console.WriteLine("FrameReceived: " + hBitmap);
            _IVideoCaptureEvents_VideoStoppedEventHandler stopped = () => Console.WriteLine("VideoStopped");
            using (_IVideoCaptureEvents_EventProvider events = new _IVideoCaptureEvents_EventProvider(video))
            {
                events.add_VideoStarted(started);
                events.add_FrameReceived(frame);
                events.add_VideoStopped(stopped);
                // All three handlers are in place before capture starts, so the started, frame and
                // stopped events from this start and stop are printed.
                video.StartCaptureFromFile("traffic.avi");
                video.StopCapture();
                events.remove_VideoStarted(started);
                events.remove_FrameReceived(frame);
                events.remove_VideoStopped(stopped);
            }

            ILicManager licence = new TelraVikSdk.LicManagerStandIn();
            // message starts null and is filled through the ref argument, so the next line prints
            // whatever the call left in it.
            string message = null;
            licence.ActivateLicenseOnline("ABCD-EFGH", ref message);
            Console.WriteLine("ActivateLicenseOnline: " + message);
            try
            {
                licence.AddLicenseKey("ABCD-EFGH");
            }
            catch (COMException e)
            {
                Console.WriteLine("AddLicenseKey: " + e.Message);
            }
            Console.WriteLine("Licence expires: " + licence.GetRuntimeLicenseExpDate().ToString("yyyy-MM-dd"));
        }
    }
}
