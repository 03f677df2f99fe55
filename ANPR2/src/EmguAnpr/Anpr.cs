/*
 * Finds rectangular plate candidates in a photo and reads their text by OCR. An image enters nSrc
 * through LoadImage1 or SetImage, and PreProcess1 must run next: it keeps an unsmoothed grayscale
 * copy in nPimg and leaves a top-hat, Otsu-thresholded binary map in nTimg. FindPlates groups the
 * white pixels of nTimg into blobs, outlines the wide ones on nSrc and crops the same areas from
 * nPimg into plateImageList. ReadPlatesPuma passes each crop to the Puma engine and stores
 * numbered results in plakaList1, while RunOcr and RunOcr2 are separate OCR routes outside that
 * chain.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;


using AForge.Imaging;
using AForge.Imaging.Filters;

using Emgu.CV;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;

using Puma.Net;


namespace EmguAnpr
{
    public class Anpr
    {
        /// <summary>
        /// Plate crops from the latest FindPlates call, largest blob first; cleared at the start of
        /// each call.
        /// </summary>
        public List<Bitmap> plateImageList = new List<Bitmap>();
        public List<String> plakaList = new List<string>();
        /// <summary>
        /// FindPlates draws its outlines straight onto this image, so it is changed in place.
        /// </summary>
        public Image<Bgr, Byte> nSrc;
        private Image<Gray, Byte> nTimg;
        /// <summary>
        /// Grayscale copy taken before smoothing, so the crops keep the original detail instead of
        /// the binary map.
        /// </summary>
        private Image<Gray, Byte> nPimg;
        private bool imageready = false;
        private BlobCounterBase bc;
        /// <summary>
        /// Created on first use by RunOcrPuma and reused for every later plate.
        /// </summary>
        private PumaPage pumaPage;
        public List<String> plakaList1 = new List<string>();

        public bool LoadImage1(string fname)
        {
            // The previous image is disposed before the new file replaces it.
            if (nSrc != null) nSrc.Dispose();
            nSrc = new Image<Bgr, byte>(fname);

            if (nSrc != null) imageready = true;
            return imageready;
        }
        /// <summary>
        /// The caller's object becomes nSrc itself, so FindPlates later draws onto it.
        /// </summary>
        public void SetImage(Image<Bgr, Byte> tsrc)
        {
            if (nSrc != null) nSrc.Dispose();

            nSrc = tsrc;
        }

        public void PreProcess1()
        {
            // Rectangle 21 pixels wide and 3 tall, anchored at column 10, row 2, used by the
            // top-hat below.
            IntPtr StrEle = CvInvoke.cvCreateStructuringElementEx(21, 3, 10, 2, CV_ELEMENT_SHAPE.CV_SHAPE_RECT, IntPtr.Zero);


            nTimg = new Image<Gray, byte>(nSrc.Width, nSrc.Height);
            Image<Gray, byte> TmpImage = nTimg.Clone();
            Image<Gray, byte> KgImage = nTimg.Clone();

            // This replaces the blank image allocated above; that blank only supplied the size for
            // the two clones.
            nTimg = nSrc.Convert<Gray, byte>();

            IntPtr HchImg = CvInvoke.cvCreateImage(new Size(nSrc.Width, nSrc.Height), IPL_DEPTH.IPL_DEPTH_8U, 1);
            CvInvoke.cvCopy(nTimg, HchImg, IntPtr.Zero);
            nPimg = nTimg.Clone();

            // 5×5 Gaussian blur with sigma 3 on both axes, done in place.
            CvInvoke.cvSmooth(nTimg, nTimg, SMOOTH_TYPE.CV_GAUSSIAN, 5, 5, 3, 3);

            IntPtr BlurImg = CvInvoke.cvCreateImage(new Size(nSrc.Width, nSrc.Height), IPL_DEPTH.IPL_DEPTH_8U, 1);

            CvInvoke.cvCopy(nTimg, BlurImg, IntPtr.Zero);
            // Top-hat subtracts the opening from the blurred image, leaving bright details that
            // the 21×3 rectangle cannot fit inside; TmpImage is scratch space.
            CvInvoke.cvMorphologyEx(nTimg, KgImage, TmpImage, StrEle, CV_MORPH_OP.CV_MOP_TOPHAT, 1);
            IntPtr BlackHat = CvInvoke.cvCreateImage(new Size(nSrc.Width, nSrc.Height), IPL_DEPTH.IPL_DEPTH_8U, 1);
            CvInvoke.cvCopy(KgImage, BlackHat, IntPtr.Zero);

            // With the Otsu flag the 128 is ignored and the threshold comes from the histogram;
            // pixels above it become 255, the rest 0.
            CvInvoke.cvThreshold(KgImage, nTimg, 128, 255, THRESH.CV_THRESH_OTSU); //threshold :)


            TmpImage.Dispose();
            KgImage.Dispose();
            CvInvoke.cvReleaseImage(ref HchImg);
            CvInvoke.cvReleaseImage(ref BlurImg);
            CvInvoke.cvReleaseImage(ref BlackHat);
            CvInvoke.cvReleaseStructuringElement(ref StrEle);
        }

        public Bitmap FindPlates()
        {
            plateImageList.Clear();

            bc = new BlobCounter();
            bc.FilterBlobs = true;

                // Blobs smaller than 60×20 are dropped before the aspect test.
                bc.MinHeight = 20;
                bc.MinWidth = 60;            
            
                BlobsFiltering filter = new BlobsFiltering();

            bc.ObjectsOrder = ObjectsOrder.Size;
            bc.ProcessImage(nTimg.Bitmap);
            Blob[] blobs = bc.GetObjectsInformation();

           


            if (blobs.Length > 0)
            {
                foreach (Blob blob in blobs)
                {
                    // Width over height must lie strictly between 3.3 and 5.5: a 200×50 blob gives
                    // 4.0 and is kept, while 100×50 gives 2.0 and is skipped.
                    double rectRate = (double)blob.Rectangle.Width / (double)blob.Rectangle.Height;
                    if (rectRate > 3.3 && rectRate < 5.5)
                    {
                        // White outline, 2 pixels wide, drawn on nSrc's bitmap, which is what the
                        // method returns.
                        Graphics g = Graphics.FromImage(nSrc.Bitmap);
                        using (Pen pen = new Pen(Color.FromArgb(255, 255, 255), 2))
                        {
                            g.DrawRectangle(pen, new Rectangle(blob.Rectangle.X, blob.Rectangle.Y, blob.Rectangle.Width, blob.Rectangle.Height));
                        }

                        Rectangle Rect = new Rectangle(blob.Rectangle.X, blob.Rectangle.Y, blob.Rectangle.Width, blob.Rectangle.Height);
                        // The same rectangle is cut from the unsmoothed gray image rather than the
                        // thresholded one.
                        Bitmap SonucBmp = CropImage(nPimg.Bitmap, Rect);

                        plateImageList.Add(SonucBmp);

                        g.Dispose();
                    }
                }
            }
            return nSrc.Bitmap;
        }

        private Bitmap CropImage(Bitmap source, Rectangle section)
        {
            // Pixel units copy the section at its native size, with no DPI scaling, onto the
            // origin of the new bitmap.
            Bitmap bitmap = new Bitmap(section.Width, section.Height);
            Graphics g = Graphics.FromImage(bitmap);
            g.DrawImage(source, 0, 0, section, GraphicsUnit.Pixel);
            g.Dispose();
            return bitmap;
        }

        /// <summary>
        /// Reads one gray image as UTF-8 text with the speller off; any exception from recognition
        /// returns a fixed message instead of propagating, and the page is disposed by the using
        /// block.
        /// </summary>
        private string RunOcr(Image<Gray, Byte> img)
        {
             using (PumaPage page = new PumaPage(img.ToBitmap()))
             {
                    page.FileFormat = PumaFileFormat.TxtUtf8;
                    page.EnableSpeller = false;
                    page.Language = PumaLanguage.English;

                    string Sonuc;
                   try
                   {
                    Sonuc = page.RecognizeToString();
                    return Sonuc;
                   }
                   catch (Exception)
                   {
                    return "i think ! this isnt Plate";
                   }
             }
        }

        public string RunOcr2()
        {
            // Runs the gocr program on a file and returns what it prints.
            ProcessStartInfo start = new ProcessStartInfo("gocr.exe", "C:\\\\Pictures\\\\snapshots\\\\tmp4.pgm");
            start.UseShellExecute = false;
            start.ErrorDialog = false;
            start.RedirectStandardError = true;
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;

            Process process = new Process();
            process.StartInfo = start;

            Boolean result = process.Start();
            // The error stream is drained alongside, so a full pipe can't stop gocr.
            process.StandardError.ReadToEndAsync();

            StreamWriter input = process.StandardInput;
            StreamReader output = process.StandardOutput;
            // ReadToEnd blocks until gocr closes its output, so WaitForExit returns promptly
            // afterwards.
            string text = output.ReadToEnd();
            StreamReader error = process.StandardError;
            process.WaitForExit();
            process.Close();


            return text;

        }

        public void ReadPlatesPuma()
        {
            plakaList1.Clear();
            // Results are numbered from 1, as in "1 ) text", in plateImageList order.
            int i = 1;
            foreach (Bitmap plateImg in plateImageList)
            {
                
                plakaList1.Add(i.ToString() + " ) " + RunOcrPuma(plateImg));

                i++;
            }
            
        }

        private string RunOcrPuma(Bitmap plateImg)
        {
            // Each crop goes through plateImg.jpg in the working directory, so every call
            // overwrites the previous file before reloading it by full path.
            plateImg.Save("plateImg.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
            if (pumaPage == null)
            {
                pumaPage = new PumaPage();
            }

            pumaPage.LoadImage(Path.GetFullPath("plateImg.jpg"));
           
            SynchronizePumaPage();

            string result = "";
            if (plateImg != null)
            {
                result = pumaPage.RecognizeToString();
            }
            return result;

        }

        private void SynchronizePumaPage()
        {
            // Settings are reapplied before every recognition: English ASCII text, the speller on,
            // and bold, italic and size detection off.
            pumaPage.Language = Utilities.LanguageStrings.GetSupportedLanguage(pumaPage, "English");
            pumaPage.FileFormat = Utilities.FileFormatStrings.GetFormat("TxtAscii");
            pumaPage.FontSettings.CourierName = "Courier New";
            pumaPage.FontSettings.SerifName = "Times New Roman";
            pumaPage.FontSettings.SansSerifName = "Arial";
            pumaPage.ScaleImage = 210;
            pumaPage.UseTextFormating = true;
            pumaPage.EnableSpeller = true;
            pumaPage.OneColumnMode = false;
            pumaPage.RecognizePictures = true;
            pumaPage.RecognizeTables = false;

           
                pumaPage.FontSettings.DetectBold = false;
                pumaPage.FontSettings.DetectItalic = false;
                pumaPage.FontSettings.DetectSize = false;


        }

    }


}
