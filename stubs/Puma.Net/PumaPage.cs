// Replacement for Puma.Net, a Windows OCR engine that no package registry serves here. It is
// written for this project from the calls its code makes, not taken from Puma.Net: the
// recognition is handed on to Debian's gocr. The settings gocr has no counterpart for (language,
// file format, fonts, speller, layout) are kept and change nothing.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;

namespace Puma.Net
{
    public enum PumaLanguage
    {
        English
    }

    public enum PumaFileFormat
    {
        TxtAscii,
        TxtUtf8
    }

    public class PumaFontSettings
    {
        public string CourierName { get; set; }
        public string SerifName { get; set; }
        public string SansSerifName { get; set; }
        public bool DetectBold { get; set; }
        public bool DetectItalic { get; set; }
        public bool DetectSize { get; set; }
    }

    public class PumaPage : IDisposable
    {
        private Bitmap _image;

        public PumaPage()
        {
            FontSettings = new PumaFontSettings();
        }

        public PumaPage(Bitmap image)
            : this()
        {
            _image = new Bitmap(image);
        }

        public PumaLanguage Language { get; set; }
        public PumaFileFormat FileFormat { get; set; }
        public PumaFontSettings FontSettings { get; private set; }
        public bool EnableSpeller { get; set; }
        public int ScaleImage { get; set; }
        public bool UseTextFormating { get; set; }
        public bool OneColumnMode { get; set; }
        public bool RecognizePictures { get; set; }
        public bool RecognizeTables { get; set; }

        public void LoadImage(string fileName)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            using (Bitmap file = new Bitmap(stream))
            {
                Dispose();
                _image = new Bitmap(file);
            }
        }

        /// <summary>
        /// Writes the image as an 8-bit PGM and returns what gocr reads in it.
        /// </summary>
        public string RecognizeToString()
        {
            if (_image == null)
            {
                throw new InvalidOperationException("No image loaded");
            }
            string pgm = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pgm");
            try
            {
                WritePgm(_image, pgm);
                ProcessStartInfo start = new ProcessStartInfo("gocr", "-i \"" + pgm + "\"");
                start.UseShellExecute = false;
                start.RedirectStandardOutput = true;
                start.RedirectStandardError = true;
                using (Process gocr = Process.Start(start))
                {
                    string text = gocr.StandardOutput.ReadToEnd();
                    gocr.StandardError.ReadToEnd();
                    gocr.WaitForExit();
                    return text;
                }
            }
            finally
            {
                File.Delete(pgm);
            }
        }

        public void Dispose()
        {
            if (_image != null)
            {
                _image.Dispose();
                _image = null;
            }
        }

        private static void WritePgm(Bitmap image, string path)
        {
            byte[] pixels = ArgbPixels.Read(image);
            byte[] gray = new byte[image.Width * image.Height];
            for (int i = 0; i < gray.Length; i++)
            {
                gray[i] = (byte)Math.Round(0.114 * pixels[i * 4] + 0.587 * pixels[i * 4 + 1] + 0.299 * pixels[i * 4 + 2]);
            }
            using (FileStream file = new FileStream(path, FileMode.Create))
            {
                byte[] header = System.Text.Encoding.ASCII.GetBytes("P5\n" + image.Width + " " + image.Height + "\n255\n");
                file.Write(header, 0, header.Length);
                file.Write(gray, 0, gray.Length);
            }
        }
    }
}
