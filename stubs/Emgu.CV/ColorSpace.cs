// Part of the Emgu CV replacement (see Image.cs): conversions between the colour types.
using System;
using System.Drawing;
using Emgu.CV.Structure;

namespace Emgu.CV
{
    internal static class ColorSpace
    {
        public static int Channels(Type color)
        {
            return color == typeof(Gray) ? 1 : 3;
        }

        public static TColor Make<TColor>(double[] v) where TColor : struct, IColor
        {
            object color;
            if (typeof(TColor) == typeof(Gray))
            {
                color = new Gray(v[0]);
            }
            else if (typeof(TColor) == typeof(Lab))
            {
                color = new Lab(v[0], v[1], v[2]);
            }
            else
            {
                color = new Bgr(v[0], v[1], v[2]);
            }
            return (TColor)color;
        }

        public static byte Saturate(double v)
        {
            return (byte)Math.Max(0, Math.Min(255, Math.Round(v)));
        }

        public static Color ToColor(double[] v)
        {
            return v.Length == 1
                ? Color.FromArgb(Saturate(v[0]), Saturate(v[0]), Saturate(v[0]))
                : Color.FromArgb(Saturate(v[2]), Saturate(v[1]), Saturate(v[0]));
        }

        public static double[] Transform(Type from, Type to, double[] v)
        {
            return from == to ? v : FromBgr(to, ToBgr(from, v));
        }

        public static double[] ToBgr(Type color, double[] v)
        {
            if (color == typeof(Gray))
            {
                return new double[] { v[0], v[0], v[0] };
            }
            if (color == typeof(Bgr))
            {
                return v;
            }
            // Only Gray and Bgr convert back here, so a Lab image cannot become Bgr or Gray. Emgu
            // CV can do that through OpenCV's colour conversion.
            throw new NotSupportedException("No conversion from " + color.Name);
        }

        /// <summary>
        /// Gray is the luma 0.299 R + 0.587 G + 0.114 B. Lab goes through linear sRGB and XYZ with
        /// the D65 white, then L is scaled by 255/100 and a, b are offset by 128.
        /// </summary>
        public static double[] FromBgr(Type color, double[] bgr)
        {
            if (color == typeof(Gray))
            {
                return new double[] { 0.299 * bgr[2] + 0.587 * bgr[1] + 0.114 * bgr[0] };
            }
            if (color == typeof(Lab))
            {
                double r = Linear(bgr[2]), g = Linear(bgr[1]), b = Linear(bgr[0]);
                double x = (0.412453 * r + 0.357580 * g + 0.180423 * b) / 0.950456;
                double y = 0.212671 * r + 0.715160 * g + 0.072169 * b;
                double z = (0.019334 * r + 0.119193 * g + 0.950227 * b) / 1.088754;
                double fx = F(x), fy = F(y), fz = F(z);
                double l = y > 0.008856 ? 116 * fy - 16 : 903.3 * y;
                return new double[] { l * 255 / 100, 500 * (fx - fy) + 128, 200 * (fy - fz) + 128 };
            }
            return bgr;
        }

        private static double Linear(double c)
        {
            c /= 255;
            return c <= 0.04045 ? c / 12.92 : Math.Pow((c + 0.055) / 1.055, 2.4);
        }

        private static double F(double t)
        {
            return t > 0.008856 ? Math.Pow(t, 1.0 / 3) : 7.787 * t + 16.0 / 116;
        }
    }
}
