/*
 * Runs the image viewer program on tiny PNGs written to the temp folder and checks the pixels of
 * each image it shows. MakeImage builds the input, and Shown runs the code under test through
 * Dialogs.CloseEach. The callback passed to CloseEach treats each form it receives as an
 * ImageViewer and records that viewer's image in order. The tests drive the program in two ways:
 * through the assembly entry point, as if launched with one file argument, or through
 * Program.CielabColorFilteringBGSubtraction directly.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Emgu.CV;
using Emgu.CV.Structure;
using Emgu.CV.UI;
using ImageViewerDisplay;
using Xunit;

namespace Tests
{
    public class ImageViewerDisplayTests
    {
        /// <summary>
        /// Writes a PNG one pixel wide per given color and two rows tall, so pixel [0, x] of any
        /// shown image holds the color passed at position x.
        /// </summary>
        private static string MakeImage(params Color[] columns)
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".png");
            // The width is the number of colors, so at least one color is needed; System.Drawing
            // rejects a zero-width bitmap with an ArgumentException.
            using (Bitmap bmp = new Bitmap(columns.Length, 2))
            {
                for (int x = 0; x < columns.Length; x++)
                {
                    bmp.SetPixel(x, 0, columns[x]);
                    bmp.SetPixel(x, 1, columns[x]);
                }
                bmp.Save(path);
            }
            return path;
        }

        /// <summary>
        /// Lists the images in the order the forms reach the callback; a form that is not an
        /// ImageViewer, or an image that is not Bgr bytes, throws InvalidCastException.
        /// </summary>
        private static List<Image<Bgr, byte>> Shown(System.Action run)
        {
            List<Image<Bgr, byte>> shown = new List<Image<Bgr, byte>>();
            Dialogs.CloseEach(run, form => shown.Add((Image<Bgr, byte>)((ImageViewer)form).Image));
            return shown;
        }

        [Fact]
        public void MainShowsTheThresholdedCopyThenTheLabFilteredOne()
        {
            // Dark (gray 20), mid gray and a vivid red, which has a > 145 in 8-bit Lab.
            string path = MakeImage(Color.FromArgb(20, 20, 20), Color.FromArgb(100, 100, 100), Color.FromArgb(255, 0, 0));
            // IntRange only locates the program's assembly; the entry point is invoked with a
            // single-element args array holding the path.
            List<Image<Bgr, byte>> shown = Shown(() => typeof(IntRange).Assembly.EntryPoint.Invoke(null, new object[] { new[] { path } }));

            // Exactly two viewers are expected: first the thresholded image, then the Lab-filtered
            // one.
            Assert.Equal(2, shown.Count);
            // Emgu indexes [row, column] and Values come in B, G, R order, so the gray-20 pixel is
            // zeroed by the threshold while mid gray and red pass unchanged.
            Assert.Equal(new double[] { 0, 0, 0 }, shown[0][0, 0].Values);
            Assert.Equal(new double[] { 100, 100, 100 }, shown[0][0, 1].Values);
            Assert.Equal(new double[] { 0, 0, 255 }, shown[0][0, 2].Values);
            // The Lab-filtered image keeps mid gray but zeroes the red pixel.
            Assert.Equal(new double[] { 100, 100, 100 }, shown[1][0, 1].Values);
            Assert.Equal(new double[] { 0, 0, 0 }, shown[1][0, 2].Values);
        }

        [Fact]
        public void MainEndsQuietlyWhenTheFileIsMissing()
        {
            // An exception thrown inside Main would surface from Invoke as
            // TargetInvocationException and fail the test, so this passes only if Main returns
            // normally and shows nothing.
            Assert.Empty(Shown(() => typeof(IntRange).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "/no/such/file.jpg" } })));
        }

        [Fact]
        public void LabBoundsAreExclusive()
        {
            // The brightest gray whose 8-bit L is still below 155, and the next one up, at 155.
            int below = Enumerable.Range(0, 256).Last(g => Lightness(g) < 155);
            // Confirms the two grays straddle the bound: the lighter one lands exactly on 155.
            Assert.Equal(155, Lightness(below + 1));
            string path = MakeImage(Color.FromArgb(below, below, below), Color.FromArgb(below + 1, below + 1, below + 1));

            // The filter is called directly, so its output is the first shown image.
            List<Image<Bgr, byte>> shown = Shown(() => Program.CielabColorFilteringBGSubtraction(path));

            // The gray just below 155 is kept with its original value.
            Assert.Equal((double)below, shown[0][0, 0].Values[0]);
            // The gray at exactly 155 is blacked out, which shows that 155 itself falls outside
            // the kept range.
            Assert.Equal(new double[] { 0, 0, 0 }, shown[0][0, 1].Values);
        }

        /// <summary>
        /// Converts one gray pixel to 8-bit Lab through Emgu and returns the L channel (X). OpenCV
        /// scales 8-bit L to 0 to 255, so the result is comparable with the program's bounds.
        /// </summary>
        private static double Lightness(int gray)
        {
            using (Image<Bgr, byte> img = new Image<Bgr, byte>(1, 1))
            {
                img[0, 0] = new Bgr(gray, gray, gray);
                return img.Convert<Lab, byte>()[0, 0].X;
            }
        }
    }
}
