// Part of the AForge.NET replacement (see Imaging.cs): the video sources the project's camera
// tiles use. JPEGStream fetches real snapshots over HTTP; the DirectShow device is a stand-in for a
// camera, which this machine lacks (see VideoCaptureDevice).
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;

namespace AForge.Video
{
    public class NewFrameEventArgs : EventArgs
    {
        public NewFrameEventArgs(Bitmap frame)
        {
            Frame = frame;
        }

        public Bitmap Frame { get; private set; }
    }

    public delegate void NewFrameEventHandler(object sender, NewFrameEventArgs eventArgs);

    /// <summary>
    /// A source of frames: Start begins delivering them through NewFrame on a thread of its own,
    /// Stop ends that, and a fetch in flight, and waits for the thread.
    /// </summary>
    public interface IVideoSource
    {
        event NewFrameEventHandler NewFrame;
        void Start();
        void Stop();
    }

    /// <summary>
    /// The base of both sources: runs Fetch in a loop on a background thread until stopped, and
    /// hands each frame to NewFrame, which the handler may keep.
    /// </summary>
    public abstract class FrameLoop : IVideoSource
    {
        private Thread _thread;
        private volatile bool _stop;

        public event NewFrameEventHandler NewFrame;

        /// <summary>
        /// The pause between frames, in milliseconds.
        /// </summary>
        public int FrameInterval { get; set; }

        public void Start()
        {
            if (_thread != null)
            {
                return;
            }
            _stop = false;
            _thread = new Thread(Run) { IsBackground = true };
            _thread.Start();
        }

        public void Stop()
        {
            if (_thread == null)
            {
                return;
            }
            _stop = true;
            while (!_thread.Join(10))
            {
                Interrupt();
            }
            _thread = null;
        }

        protected abstract Bitmap Fetch();

        /// <summary>
        /// Ends a fetch in flight. A camera's frame comes at once and needs nothing.
        /// </summary>
        protected virtual void Interrupt()
        {
        }

        private void Run()
        {
            while (!_stop)
            {
                try
                {
                    Bitmap frame = Fetch();
                    NewFrameEventHandler handler = NewFrame;
                    if (handler != null)
                    {
                        handler(this, new NewFrameEventArgs(frame));
                    }
                }
                catch (Exception)
                {
                    // A failed fetch is tried again after the interval.
                }
                for (int waited = 0; waited < FrameInterval && !_stop; waited += 10)
                {
                    Thread.Sleep(10);
                }
            }
        }
    }

    /// <summary>
    /// Fetches a JPEG snapshot from an HTTP URL, again and again.
    /// </summary>
    public class JPEGStream : FrameLoop
    {
        public JPEGStream(string source)
        {
            Source = source;
        }

        public string Source { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }

        private volatile HttpWebRequest _request;

        protected override Bitmap Fetch()
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Source);
            _request = request;
            request.Timeout = 10000;
            if (!string.IsNullOrEmpty(Login))
            {
                request.Credentials = new NetworkCredential(Login, Password);
            }
            using (WebResponse response = request.GetResponse())
            using (Stream stream = response.GetResponseStream())
            using (MemoryStream copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                copy.Position = 0;
                using (Bitmap image = new Bitmap(copy))
                {
                    return new Bitmap(image);
                }
            }
        }

        /// <summary>
        /// Aborts the request, which a server that never answers would hold for its timeout.
        /// </summary>
        protected override void Interrupt()
        {
            HttpWebRequest request = _request;
            if (request != null)
            {
                request.Abort();
            }
        }
    }
}

namespace AForge.Video.DirectShow
{
    using System.Collections.Generic;
    using Emgu.CV.Util;

    public enum FilterCategory
    {
        VideoInputDevice
    }

    public class FilterInfo
    {
        public FilterInfo(string name, string monikerString)
        {
            Name = name;
            MonikerString = monikerString;
        }

        public string Name { get; private set; }
        public string MonikerString { get; private set; }
    }

    /// <summary>
    /// The devices of a category. This machine has no camera: the list holds the one stand-in
    /// camera that VideoCaptureDevice opens.
    /// </summary>
    public class FilterInfoCollection : List<FilterInfo>
    {
        public FilterInfoCollection(FilterCategory category)
        {
            Add(new FilterInfo("Stand-in camera", VideoCaptureDevice.StandInMoniker));
        }
    }

    /// <summary>
    /// Stand-in for a DirectShow camera, which this machine lacks: it opens only the stand-in
    /// camera, whose frames come from the CAMERA_FRAMES folder (else generated), as Emgu's
    /// Capture stand-in makes them, about ten a second.
    /// </summary>
    public class VideoCaptureDevice : AForge.Video.FrameLoop
    {
        internal const string StandInMoniker = "@device:stand-in:camera";
        private readonly FrameSource _frames = new FrameSource();

        public VideoCaptureDevice(string deviceMoniker)
        {
            if (deviceMoniker != StandInMoniker)
            {
                throw new ArgumentException("No such video device: " + deviceMoniker);
            }
            FrameInterval = 100;
        }

        protected override Bitmap Fetch()
        {
            return _frames.NextFrame(320, 240);
        }
    }
}
