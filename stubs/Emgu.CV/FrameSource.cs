// Part of the camera stand-ins (Emgu's Capture, AForge's VideoCaptureDevice): where their frames
// come from, as this machine has no camera.
using System;
using System.Drawing;
using System.IO;
using System.Linq;

namespace Emgu.CV.Util
{
    /// <summary>
    /// Frames for a camera stand-in: the image files of the folder that the environment variable
    /// CAMERA_FRAMES names, one a call in name order and looping; without it, a generated frame
    /// of the size asked for, whose bright disc moves from call to call.
    /// </summary>
    public class FrameSource
    {
        private static readonly string[] Extensions = { ".bmp", ".gif", ".jpeg", ".jpg", ".png", ".tif", ".tiff" };
        private readonly string[] _files;
        private int _count;

        public FrameSource()
        {
            string folder = Environment.GetEnvironmentVariable("CAMERA_FRAMES");
            if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
            {
                _files = Directory.GetFiles(folder)
                    .Where(f => Extensions.Contains(Path.GetExtension(f).ToLowerInvariant()))
                    .OrderBy(f => f, StringComparer.Ordinal).ToArray();
            }
        }

        public Bitmap NextFrame(int width, int height)
        {
            int n = _count++;
            if (_files != null && _files.Length > 0)
            {
                using (FileStream stream = new FileStream(_files[n % _files.Length], FileMode.Open, FileAccess.Read))
                using (Bitmap file = new Bitmap(stream))
                {
                    return new Bitmap(file);
                }
            }
            Bitmap frame = new Bitmap(Math.Max(1, width), Math.Max(1, height));
            using (Graphics g = Graphics.FromImage(frame))
            {
                g.Clear(Color.FromArgb(40, 60 + n % 64, 90));
                int size = Math.Max(4, Math.Min(width, height) / 4);
                int x = (n * 8) % Math.Max(1, width - size), y = (height - size) / 2;
                g.FillEllipse(Brushes.White, x, y, size, size);
            }
            return frame;
        }
    }
}
