using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AForge.Video;
using AForge.Video.DirectShow;
using MotionStarter;

namespace CameraNetwork
{
    /// <summary>
    /// A camera tile. CameraRow is the camera's row of the settings table and CameraConfig the
    /// settings taken from it. While the camera is active, the tile shows its video source's
    /// frames and keeps the newest in CameraHTTPServer.CurrentFrames under its CameraID.
    /// </summary>
    public class CameraWindow : UserControl
    {
        public Timer _tmrCamera;
        private IVideoSource _source;
        private Bitmap _newest;
        private Bitmap _shown;
        private readonly object _frameLock = new object();
        /// <summary>
        /// The Active state that Settings_Changed last applied.
        /// </summary>
        private bool _applied;

        public CameraWindow()
        {
            _tmrCamera = new Timer();
            _tmrCamera.Interval = 100;
            _tmrCamera.Tick += new EventHandler(_tmrCamera_Tick);
            DoubleBuffered = true;
            LocationChanged += new EventHandler(CameraWindow_LocationChanged);
            SizeChanged += new EventHandler(CameraWindow_SizeChanged);
        }

        public CameraConfig CameraConfig { get; private set; }

        public DataRow CameraRow { get; private set; }

        public void InitialiseCameraFromDataRow(DataRow row)
        {
            CameraRow = row;
            CameraConfig = new CameraConfig();
            ReadRow();
            CameraConfig.Active = Convert.ToBoolean(row["Active"]);
        }

        /// <summary>
        /// Applies the row and the config. Active follows whichever of the two changed since the
        /// last call: the row (the Activate and Set Inactive menus) or the config (removing a
        /// tile). An active camera's source is started afresh with the row's settings, an
        /// inactive one's is stopped; the tile takes the row's size.
        /// </summary>
        public void Settings_Changed()
        {
            ReadRow();
            bool rowActive = Convert.ToBoolean(CameraRow["Active"]);
            if (rowActive != _applied && CameraConfig.Active == _applied)
            {
                CameraConfig.Active = rowActive;
            }
            _applied = CameraConfig.Active;

            Size size = CameraConfig.Size;
            CameraConfig.Width = size.Width;
            CameraConfig.Height = size.Height;
            Size = size;

            StopSource();
            if (CameraConfig.Active)
            {
                StartSource();
            }
            Invalidate();
        }

        private void ReadRow()
        {
            CameraConfig.CameraID = Convert.ToInt32(CameraRow["CameraID"]);
            CameraConfig.SourceIndex = Convert.ToInt32(CameraRow["SourceIndex"]);
            CameraConfig.VideoSourceString = Convert.ToString(CameraRow["VideoSourceString"]);
            CameraConfig.FrameInterval = Convert.ToInt32(CameraRow["FrameInterval"]);
            CameraConfig.X = Convert.ToInt32(CameraRow["X"]);
            CameraConfig.Y = Convert.ToInt32(CameraRow["Y"]);
            CameraConfig.Width = Convert.ToInt32(CameraRow["Width"]);
            CameraConfig.Height = Convert.ToInt32(CameraRow["Height"]);
            CameraConfig.Size = ParseSize(Convert.ToString(CameraRow["Size"]), new Size(CameraConfig.Width, CameraConfig.Height));
        }

        /// <summary>
        /// Reads a size written as "320 x 240"; anything else gives the fallback.
        /// </summary>
        internal static Size ParseSize(string text, Size fallback)
        {
            string[] parts = text.Split('x');
            int width, height;
            if (parts.Length == 2 && int.TryParse(parts[0].Trim(), out width) && int.TryParse(parts[1].Trim(), out height))
            {
                return new Size(width, height);
            }
            return fallback;
        }

        /// <summary>
        /// Source 0 fetches JPEG snapshots from the URL; source 3 opens the local device whose
        /// moniker the row holds.
        /// </summary>
        private void StartSource()
        {
            if (CameraConfig.SourceIndex == 0)
            {
                JPEGStream stream = new JPEGStream(CameraConfig.VideoSourceString);
                stream.Login = Convert.ToString(CameraRow["CameraLogin"]);
                stream.Password = Convert.ToString(CameraRow["CameraPassword"]);
                stream.FrameInterval = CameraConfig.FrameInterval;
                _source = stream;
            }
            else
            {
                _source = new VideoCaptureDevice(CameraConfig.VideoSourceString);
            }
            _source.NewFrame += new NewFrameEventHandler(Source_NewFrame);
            _source.Start();
            _tmrCamera.Start();
        }

        private void StopSource()
        {
            _tmrCamera.Stop();
            if (_source != null)
            {
                _source.NewFrame -= new NewFrameEventHandler(Source_NewFrame);
                _source.Stop();
                _source = null;
            }
            lock (_frameLock)
            {
                _newest = null;
            }
            _shown = null;
            if (CameraConfig != null)
            {
                CameraHTTPServer.CurrentFrames.Remove(CameraConfig.CameraID.ToString());
            }
        }

        /// <summary>
        /// Runs on the source's thread: the frame waits there for the next timer tick.
        /// </summary>
        private void Source_NewFrame(object sender, NewFrameEventArgs eventArgs)
        {
            lock (_frameLock)
            {
                _newest = eventArgs.Frame;
            }
        }

        /// <summary>
        /// Shows the newest frame, and hands the frame server a copy of its own, which no other
        /// thread touches.
        /// </summary>
        private void _tmrCamera_Tick(object sender, EventArgs e)
        {
            Bitmap frame;
            lock (_frameLock)
            {
                frame = _newest;
                _newest = null;
            }
            if (frame != null)
            {
                _shown = frame;
                CameraHTTPServer.CurrentFrames[CameraConfig.CameraID.ToString()] = new Bitmap(frame);
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_shown != null)
            {
                e.Graphics.DrawImage(_shown, ClientRectangle);
            }
            else if (CameraConfig != null)
            {
                e.Graphics.DrawString("Camera " + CameraConfig.CameraID + (CameraConfig.Active ? "" : " (inactive)"), Font, Brushes.White, 4, 4);
            }
        }

        private void CameraWindow_LocationChanged(object sender, EventArgs e)
        {
            if (CameraRow != null)
            {
                CameraRow["X"] = Left;
                CameraRow["Y"] = Top;
            }
        }

        private void CameraWindow_SizeChanged(object sender, EventArgs e)
        {
            if (CameraRow != null)
            {
                CameraRow["Width"] = Width;
                CameraRow["Height"] = Height;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                StopSource();
                _tmrCamera.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
