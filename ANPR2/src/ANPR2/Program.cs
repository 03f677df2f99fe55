/*
 * Runs one image through the Anpr steps in order (load, preprocess, find, then read), prints the
 * plate count and each line of plakaList1, then saves the bitmap from FindPlates as PNG.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using EmguAnpr;

namespace ANPR2
{
    static class Program
    {
        /// <summary>
        /// Finds and reads the plates of one image, and saves it with the plates outlined.
        /// </summary>
        static void Main(string[] args)
        {
            // Without an image path, only the usage line is printed.
            if (args.Length == 0)
            {
                Console.WriteLine("usage: ANPR2 image [outlined.png]");
                return;
            }
            Anpr anpr = new Anpr();
            anpr.LoadImage1(args[0]);
            anpr.PreProcess1();
            Bitmap outlined = anpr.FindPlates();
            anpr.ReadPlatesPuma();

            Console.WriteLine(anpr.plateImageList.Count + " plate(s) found");
            foreach (string line in anpr.plakaList1)
            {
                Console.WriteLine(line);
            }
            // Without a second argument the output goes beside the input. For example, "cars.jpg"
            // becomes "cars.plates.png".
            string output = args.Length > 1 ? args[1] : Path.ChangeExtension(args[0], null) + ".plates.png";
            outlined.Save(output, ImageFormat.Png);
            Console.WriteLine("outlined image: " + output);
        }
    }
}
