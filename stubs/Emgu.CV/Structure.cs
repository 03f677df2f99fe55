// Part of the Emgu CV replacement (see Image.cs): the colour and shape structures the project names.
using System.Drawing;

namespace Emgu.CV
{
    /// <summary>
    /// A pixel colour: its channel values in the order the image stores them.
    /// </summary>
    public interface IColor
    {
        double[] Values { get; }
    }
}

namespace Emgu.CV.Structure
{
    public struct Bgr : IColor
    {
        private readonly double _blue, _green, _red;

        public Bgr(double blue, double green, double red)
        {
            _blue = blue;
            _green = green;
            _red = red;
        }

        public double[] Values { get { return new double[] { _blue, _green, _red }; } }
    }

    public struct Gray : IColor
    {
        private readonly double _intensity;

        public Gray(double intensity)
        {
            _intensity = intensity;
        }

        public double[] Values { get { return new double[] { _intensity }; } }
    }

    /// <summary>
    /// CIE L*a*b* in 8-bit form: X is L scaled to 0-255, Y and Z are a and b offset by 128.
    /// </summary>
    public struct Lab : IColor
    {
        public Lab(double x, double y, double z)
            : this()
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public double[] Values { get { return new double[] { X, Y, Z }; } }
    }

    public struct MCvTermCriteria
    {
        public int max_iter;
        public double epsilon;

        /// <summary>
        /// Stops when the accuracy eps is reached.
        /// </summary>
        public MCvTermCriteria(double eps)
        {
            max_iter = 0;
            epsilon = eps;
        }
    }

    public struct LineSegment2DF
    {
        public LineSegment2DF(PointF p1, PointF p2)
            : this()
        {
            P1 = p1;
            P2 = p2;
        }

        public PointF P1 { get; set; }
        public PointF P2 { get; set; }
    }

    public struct CircleF
    {
        public CircleF(PointF center, float radius)
            : this()
        {
            Center = center;
            Radius = radius;
        }

        public PointF Center { get; set; }
        public float Radius { get; set; }
    }
}
