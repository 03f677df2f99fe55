// Part of the Emgu CV replacement (see Image.cs): the OpenCV C functions the project calls, done in
// managed code on the images their IntPtr handles name.
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;

namespace Emgu.CV
{
    public static class CvInvoke
    {
        private class StructuringElement
        {
            public int Cols, Rows, AnchorX, AnchorY;
        }

        public static IntPtr cvCreateStructuringElementEx(int cols, int rows, int anchorX, int anchorY, CV_ELEMENT_SHAPE shape, IntPtr values)
        {
            // The shape and values are ignored, so every element is a full rectangle; OpenCV
            // builds cross, ellipse and custom shapes from them.
            StructuringElement element = new StructuringElement { Cols = cols, Rows = rows, AnchorX = anchorX, AnchorY = anchorY };
            return GCHandle.ToIntPtr(GCHandle.Alloc(element));
        }

        public static IntPtr cvCreateImage(Size size, IPL_DEPTH depth, int channels)
        {
            // Depth is ignored, and any channel count but 1 gives three channels, where OpenCV
            // makes the depth and channels asked for.
            return channels == 1 ? new Image<Gray, byte>(size.Width, size.Height).Ptr : new Image<Bgr, byte>(size.Width, size.Height).Ptr;
        }

        public static void cvReleaseStructuringElement(ref IntPtr ppElement)
        {
            GCHandle.FromIntPtr(ppElement).Free();
            ppElement = IntPtr.Zero;
        }

        public static void cvReleaseImage(ref IntPtr image)
        {
            ((IDisposable)GCHandle.FromIntPtr(image).Target).Dispose();
            image = IntPtr.Zero;
        }

        public static void cvCopy(IntPtr src, IntPtr des, IntPtr mask)
        {
            IPixels from = Pixels(src), to = Pixels(des);
            IPixels m = mask == IntPtr.Zero ? null : Pixels(mask);
            for (int c = 0; c < from.Channels; c++)
            {
                byte[] plane = GetPlane(from, c), old = GetPlane(to, c);
                if (m != null)
                {
                    byte[] keep = GetPlane(m, 0);
                    for (int i = 0; i < plane.Length; i++)
                    {
                        plane[i] = keep[i] != 0 ? plane[i] : old[i];
                    }
                }
                SetPlane(to, c, plane);
            }
        }

        /// <summary>
        /// Gaussian smoothing with a param1 x param2 kernel and the sigmas param3 and param4
        /// (0 for a sigma taken from the kernel size), the border reflected.
        /// </summary>
        public static void cvSmooth(IntPtr src, IntPtr dst, SMOOTH_TYPE type, int param1, int param2, double param3, double param4)
        {
            IPixels from = Pixels(src), to = Pixels(dst);
            // The smoothing type is ignored and every call is Gaussian; OpenCV also does blur,
            // median and bilateral.
            int kw = param1, kh = param2 == 0 ? param1 : param2;
            double sx = param3 > 0 ? param3 : 0.3 * ((kw - 1) * 0.5 - 1) + 0.8;
            double sy = param4 > 0 ? param4 : (param3 > 0 ? param3 : 0.3 * ((kh - 1) * 0.5 - 1) + 0.8);
            double[] kx = Kernel(kw, sx), ky = Kernel(kh, sy);
            int w = from.Width, h = from.Height;
            for (int c = 0; c < from.Channels; c++)
            {
                byte[] plane = GetPlane(from, c);
                double[] rows = new double[w * h];
                for (int y = 0; y < h; y++)
                {
                    for (int x = 0; x < w; x++)
                    {
                        double sum = 0;
                        for (int k = 0; k < kw; k++)
                        {
                            sum += kx[k] * plane[y * w + Reflect(x + k - kw / 2, w)];
                        }
                        rows[y * w + x] = sum;
                    }
                }
                byte[] result = new byte[w * h];
                for (int y = 0; y < h; y++)
                {
                    for (int x = 0; x < w; x++)
                    {
                        double sum = 0;
                        for (int k = 0; k < kh; k++)
                        {
                            sum += ky[k] * rows[Reflect(y + k - kh / 2, h) * w + x];
                        }
                        result[y * w + x] = ColorSpace.Saturate(sum);
                    }
                }
                SetPlane(to, c, result);
            }
        }

        /// <summary>
        /// Top-hat: the image less its opening (erosion then dilation, each repeated iterations
        /// times) by the structuring element.
        /// </summary>
        public static void cvMorphologyEx(IntPtr src, IntPtr dst, IntPtr temp, IntPtr element, CV_MORPH_OP operation, int iterations)
        {
            IPixels from = Pixels(src), to = Pixels(dst);
            // The operation and temp are ignored, so every call is a top-hat; OpenCV does the
            // operation asked for.
            StructuringElement e = (StructuringElement)GCHandle.FromIntPtr(element).Target;
            for (int c = 0; c < from.Channels; c++)
            {
                byte[] plane = GetPlane(from, c), open = plane;
                for (int i = 0; i < iterations; i++)
                {
                    open = MinMax(open, from.Width, from.Height, e, true);
                }
                for (int i = 0; i < iterations; i++)
                {
                    open = MinMax(open, from.Width, from.Height, e, false);
                }
                byte[] result = new byte[plane.Length];
                for (int i = 0; i < plane.Length; i++)
                {
                    result[i] = (byte)Math.Max(0, plane[i] - open[i]);
                }
                SetPlane(to, c, result);
            }
        }

        /// <summary>
        /// Pixels above the threshold become maxValue, the rest 0. With CV_THRESH_OTSU the
        /// threshold given is ignored and the level that best splits the histogram is used.
        /// Returns the level used.
        /// </summary>
        public static double cvThreshold(IntPtr src, IntPtr dst, double threshold, double maxValue, THRESH thresholdType)
        {
            IPixels from = Pixels(src), to = Pixels(dst);
            byte[] plane = GetPlane(from, 0);
            if ((thresholdType & THRESH.CV_THRESH_OTSU) != 0)
            {
                threshold = Otsu(plane);
            }
            byte max = ColorSpace.Saturate(maxValue);
            byte[] result = new byte[plane.Length];
            for (int i = 0; i < plane.Length; i++)
            {
                // Every type is done as binary on the first channel only; OpenCV also has
                // inverted, truncating and to-zero thresholds.
                result[i] = plane[i] > threshold ? max : (byte)0;
            }
            SetPlane(to, 0, result);
            return threshold;
        }

        private static IPixels Pixels(IntPtr handle)
        {
            return (IPixels)GCHandle.FromIntPtr(handle).Target;
        }

        private static byte[] GetPlane(IPixels image, int channel)
        {
            byte[] plane = new byte[image.Width * image.Height];
            for (int y = 0; y < image.Height; y++)
            {
                for (int x = 0; x < image.Width; x++)
                {
                    plane[y * image.Width + x] = image.Data[y * image.Stride + x * image.PixelSize + channel];
                }
            }
            return plane;
        }

        private static void SetPlane(IPixels image, int channel, byte[] plane)
        {
            for (int y = 0; y < image.Height; y++)
            {
                for (int x = 0; x < image.Width; x++)
                {
                    image.Data[y * image.Stride + x * image.PixelSize + channel] = plane[y * image.Width + x];
                }
            }
        }

        private static double[] Kernel(int size, double sigma)
        {
            double[] k = new double[size];
            double sum = 0;
            for (int i = 0; i < size; i++)
            {
                double d = i - (size - 1) / 2.0;
                k[i] = Math.Exp(-d * d / (2 * sigma * sigma));
                sum += k[i];
            }
            for (int i = 0; i < size; i++)
            {
                k[i] /= sum;
            }
            return k;
        }

        private static int Reflect(int i, int n)
        {
            if (n == 1)
            {
                return 0;
            }
            while (i < 0 || i >= n)
            {
                i = i < 0 ? -i : 2 * n - 2 - i;
            }
            return i;
        }

        /// <summary>
        /// Erosion (the minimum under the element) or dilation (the maximum); pixels outside the
        /// image take no part.
        /// </summary>
        private static byte[] MinMax(byte[] plane, int w, int h, StructuringElement e, bool erode)
        {
            byte[] result = new byte[plane.Length];
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    int best = erode ? 255 : 0;
                    for (int dy = 0; dy < e.Rows; dy++)
                    {
                        int yy = y + dy - e.AnchorY;
                        if (yy < 0 || yy >= h)
                        {
                            continue;
                        }
                        for (int dx = 0; dx < e.Cols; dx++)
                        {
                            int xx = x + dx - e.AnchorX;
                            if (xx < 0 || xx >= w)
                            {
                                continue;
                            }
                            int v = plane[yy * w + xx];
                            best = erode ? Math.Min(best, v) : Math.Max(best, v);
                        }
                    }
                    result[y * w + x] = (byte)best;
                }
            }
            return result;
        }

        private static int Otsu(byte[] plane)
        {
            double[] hist = new double[256];
            foreach (byte v in plane)
            {
                hist[v]++;
            }
            double total = plane.Length, sumAll = 0;
            for (int i = 0; i < 256; i++)
            {
                sumAll += i * hist[i];
            }
            double weightBelow = 0, sumBelow = 0, bestVariance = -1;
            int best = 0;
            for (int t = 0; t < 256; t++)
            {
                weightBelow += hist[t];
                sumBelow += t * hist[t];
                double weightAbove = total - weightBelow;
                if (weightBelow == 0 || weightAbove == 0)
                {
                    continue;
                }
                double meanBelow = sumBelow / weightBelow, meanAbove = (sumAll - sumBelow) / weightAbove;
                double variance = weightBelow * weightAbove * (meanBelow - meanAbove) * (meanBelow - meanAbove);
                if (variance > bestVariance)
                {
                    bestVariance = variance;
                    best = t;
                }
            }
            return best;
        }
    }
}
