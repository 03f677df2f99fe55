using System;
using System.Drawing;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using Emgu.CV;
using Emgu.CV.Structure;
using EmguAnpr;
using Xunit;

namespace Tests
{
    public class AnprTests
    {
        /// <summary>
        /// A dark scene with dark plates, each in a thin light frame of the given size, and the
        /// text given in light characters inside.
        /// </summary>
        private static string Scene(params Tuple<Rectangle, string>[] plates)
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".png");
            using (Bitmap bmp = new Bitmap(900, 600))
            using (Graphics g = Graphics.FromImage(bmp))
            using (Pen frame = new Pen(Color.FromArgb(220, 220, 220), 2))
            using (Font font = new Font("DejaVu Sans Mono", 26, FontStyle.Bold))
            using (Brush text = new SolidBrush(Color.FromArgb(230, 230, 230)))
            using (Brush plate = new SolidBrush(Color.FromArgb(45, 45, 45)))
            {
                g.Clear(Color.FromArgb(30, 30, 30));
                foreach (Tuple<Rectangle, string> p in plates)
                {
                    Rectangle r = p.Item1;
                    g.FillRectangle(plate, r);
                    g.DrawRectangle(frame, r.X + 1, r.Y + 1, r.Width - 3, r.Height - 3);
                    g.DrawString(p.Item2, font, text, r.X + 15, r.Y + 5);
                }
                bmp.Save(path, ImageFormat.Png);
            }
            return path;
        }

        private static Tuple<Rectangle, string> Plate(int x, int y, int w, int h, string text = "")
        {
            return Tuple.Create(new Rectangle(x, y, w, h), text);
        }

        private static Anpr Run(string path)
        {
            Anpr anpr = new Anpr();
            Assert.True(anpr.LoadImage1(path));
            anpr.PreProcess1();
            anpr.FindPlates();
            return anpr;
        }

        [Fact]
        public void FindsThePlateOutlinesItAndReadsIt()
        {
            Anpr anpr = Run(Scene(Plate(300, 250, 200, 50, "AB 123"), Plate(40, 40, 100, 50)));

            Bitmap crop = Assert.Single(anpr.plateImageList);
            // The crop is the plate's blob: its frame, give or take the blur.
            Assert.InRange(crop.Width, 198, 202);
            Assert.InRange(crop.Height, 40, 50);
            // The scene's lightest pixels are 230: the outline is the only pure white.
            Assert.Contains(Enumerable.Range(290, 20), x => anpr.nSrc.Bitmap.GetPixel(x, 275) == Color.FromArgb(255, 255, 255));
            anpr.ReadPlatesPuma();
            Assert.StartsWith("1 ) ", Assert.Single(anpr.plakaList1));
            Assert.Contains("AB 123", anpr.plakaList1[0]);
        }

        [Fact]
        public void OnlyBlobsBetweenTheAspectBoundsArePlates()
        {
            // An empty frame gives a blob one pixel wider than itself: over a height of 50, blobs
            // of 165 and 275 lie on the bounds, 166 and 274 inside, and 100 (2:1) below.
            Anpr anpr = Run(Scene(Plate(20, 20, 164, 50), Plate(20, 120, 165, 50), Plate(20, 220, 274, 50),
                Plate(20, 320, 273, 50), Plate(20, 420, 99, 50)));

            Assert.Equal(new[] { 166, 274 }, anpr.plateImageList.Select(b => b.Width).OrderBy(w => w));
        }

        [Fact]
        public void FindPlatesAgainFindsTheSamePlates()
        {
            Anpr anpr = Run(Scene(Plate(300, 250, 200, 50)));
            anpr.FindPlates();
            Assert.Single(anpr.plateImageList);
        }

        [Fact]
        public void SetImageStandsInForLoadImage()
        {
            Anpr anpr = new Anpr();
            anpr.SetImage(new Image<Bgr, byte>(Scene(Plate(300, 250, 200, 50))));
            anpr.PreProcess1();
            anpr.FindPlates();
            Assert.Single(anpr.plateImageList);
        }

        [Fact]
        public void ReadPlatesPumaNumbersThePlatesFromOne()
        {
            Anpr anpr = Run(Scene(Plate(100, 100, 200, 50, "AB 123"), Plate(100, 400, 220, 50, "CD 456")));
            anpr.ReadPlatesPuma();
            Assert.Equal(new[] { "1 ) ", "2 ) " }, anpr.plakaList1.Select(l => l.Substring(0, 4)));
        }

        [Fact]
        public void RunOcr2ReadsThePgmAtItsPath()
        {
            // On Linux the Windows path is one file name in the working directory.
            string pgm = Path.GetTempFileName();
            using (Bitmap bmp = new Bitmap(240, 60))
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font font = new Font("DejaVu Sans Mono", 26, FontStyle.Bold))
            using (FileStream file = new FileStream(pgm, FileMode.Create))
            {
                g.Clear(Color.White);
                g.DrawString("XY 789", font, Brushes.Black, 10, 5);
                byte[] header = Encoding.ASCII.GetBytes("P5\n240 60\n255\n");
                file.Write(header, 0, header.Length);
                for (int y = 0; y < 60; y++)
                {
                    for (int x = 0; x < 240; x++)
                    {
                        file.WriteByte(bmp.GetPixel(x, y).R);
                    }
                }
            }
            // MONO_IOMAP turns backslashes into folders in managed file calls, so cp gives the
            // file its literal name.
            string literal = Path.Combine(Environment.CurrentDirectory, "C:\\\\Pictures\\\\snapshots\\\\tmp4.pgm");
            Process.Start("cp", pgm + " \"" + literal + "\"").WaitForExit();
            Assert.Contains("XY 789", new Anpr().RunOcr2());
            Process.Start("rm", "\"" + literal + "\"").WaitForExit();
        }
    }
}
