// Stand-in for a camera, which this machine lacks; part of the Emgu CV replacement (see Image.cs).
// Its frames come from FrameSource: the image files of the CAMERA_FRAMES folder, else generated.
using System.Drawing;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;
using Emgu.CV.Util;

namespace Emgu.CV
{
    public class Capture : System.IDisposable
    {
        private readonly FrameSource _frames = new FrameSource();
        private double _width = 640, _height = 480, _fps = 30;

        public Image<Bgr, byte> QueryFrame()
        {
            using (Bitmap frame = _frames.NextFrame((int)_width, (int)_height))
            {
                return new Image<Bgr, byte>(frame);
            }
        }

        /// <summary>
        /// There is no device to release.
        /// </summary>
        public void Dispose()
        {
        }

        public double GetCaptureProperty(CAP_PROP property)
        {
            switch (property)
            {
                case CAP_PROP.CV_CAP_PROP_FRAME_WIDTH: return _width;
                case CAP_PROP.CV_CAP_PROP_FRAME_HEIGHT: return _height;
                default: return _fps;
            }
        }

        public void SetCaptureProperty(CAP_PROP property, double value)
        {
            switch (property)
            {
                case CAP_PROP.CV_CAP_PROP_FRAME_WIDTH: _width = value; break;
                case CAP_PROP.CV_CAP_PROP_FRAME_HEIGHT: _height = value; break;
                default: _fps = value; break;
            }
        }
    }
}
