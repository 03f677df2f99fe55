using System;
using System.IO;

using Emgu.CV;
using Emgu.CV.Structure;
using Emgu.CV.UI;

/// <summary>
/// ImageViewer Displays the specified image in a window of its own.
/// It shows how to use color filtering to extract all the colors in an image within the desired threshold.
/// The class IntRange is used to set the minimum and maximum of each color channel.
/// </summary>
namespace ImageViewerDisplay
{
    class Program
    {
        static void Main(string[] args)
        {
            string filename = args.Length > 0 ? args[0] : @"C:\Pictures\scanner.jpg";
            /*First tests to see if the image can be loaded, only if the file exists.*/
            try
            {
                FileInfo finfo = new FileInfo(filename);
                if (finfo.Exists)
                {
                    using (Emgu.CV.Image<Bgr, byte> img = new Emgu.CV.Image<Bgr, byte>(filename))
                    {
                        int width = img.Width;
                        int height = img.Height;
                        using (ImageViewer viewer = new ImageViewer())
                        {

                            Image<Gray, Byte> gray = img.Convert<Gray, Byte>();
                            // Pixels at or below 30 become 0 and the rest become 170; Copy then
                            // keeps only pixels where this mask is non-zero.
                            gray = gray.ThresholdBinary(new Gray(30), new Gray(170));
                            Image<Bgr, byte> dest = img.Copy(gray);
                            viewer.Image = dest;

                            viewer.ShowDialog(); //Shows the image
                            // Runs only after the first viewer is closed, since ShowDialog blocks.
                            CielabColorFilteringBGSubtraction(filename);
                         

                        }
                    }

                }
            }
            catch (Exception e)
            {
                // An image that can't be read or shown is reported, not passed over in silence.
                Console.Error.WriteLine(e.Message);
            }
 
        }



        public static void CielabColorFilteringBGSubtraction(string filename)
        {
            // The image is reloaded from disk rather than reused, so the pixels blacked out below
            // never touch the image shown in Main.
            Image<Bgr, byte> img = new Image<Bgr, byte>(filename);
            Image<Lab, byte> labImg = img.Convert<Lab, byte>();
            int width = labImg.Width;
            int height = labImg.Height;
            //As per Wikipedia, the standard ranges should be Luminiscence is between 0 and 100 , A from -134 to +220 , 
            //and B from -140 to +122. These are implemented as floats, but since the color interger and the threshold
            //values in Emgu are 1 byte ints, I had to cast these numbers into 0-255 format.
            IntRange filterR = new IntRange(byte.Parse("0"), byte.Parse("155")); //Luminiscence
            IntRange filterG = new IntRange(byte.Parse("0"), byte.Parse("145")); //A
            IntRange filterB = new IntRange(byte.Parse("0"), byte.Parse("155")); //B
            // Indexers take row then column, so j (height) comes first even though the outer loop
            // walks columns.
            for (int i = 0; i < width; i++)
            {
                for (int j = 0; j < height; j++)
                {
                    // Both bounds are exclusive: a channel value equal to Min or Max is blacked
                    // out too, so with Min 0 a pixel whose channel is exactly 0 is removed, and
                    // only values 1 to 154 survive for L.
                    if ((labImg[j, i].X >= filterR.Max) || (labImg[j, i].X <= filterR.Min) 
                    || (labImg[j, i].Y >= filterG.Max) || (labImg[j, i].Y <= filterG.Min)
                    || (labImg[j, i].Z >= filterB.Max) || (labImg[j, i].Z <= filterB.Min))
                    {
                        img[j, i] = new Bgr(0, 0, 0);
                    }
                }
            }

            using (ImageViewer viewer = new ImageViewer())
            {
                viewer.Image = img;
                viewer.ShowDialog();
            }

        }
    }

    public class IntRange
    {
        public byte Min;
        public byte Max;

        /// <summary>
        /// Min is not checked against Max; if Min is not below Max, every pixel fails the test.
        /// </summary>
        public IntRange(byte filterMin, byte filterMax)
        {
            this.Min = filterMin;
            this.Max = filterMax;
        }

    }
}
