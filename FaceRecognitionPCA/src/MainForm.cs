/*
 * Loads a folder of training face images, shrinks each to 128x120 grayscale and labels it with its
 * file name minus extension and trailing digits, then builds a PCA.EigenObjectRecognizer from
 * those arrays when training is started. A second folder supplies test images; picking one resizes
 * it the same way, shows it and writes the recognizer's returned label into textBox1. Both list
 * views put four header rows before the file names, so a selected index minus four maps back to
 * the path list. Training needs a training folder first, and recognition needs training first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Emgu.CV;
using Emgu.CV.Structure;
using Emgu.CV.Util;

namespace FaceRecognitionPCA
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Passed by ref to the recognizer constructor and rebuilt from 0.001 at every training
        /// start.
        /// </summary>
        private MCvTermCriteria termCrit;

        //traning testing အတြက္ images path စုထည့္မယ့္ list
        List<string> imagesPathTraining
        {
            // Replaced, not appended to, on each folder choice; the train list view and both
            // arrays below are indexed in the same order.
            get;
            set;
        }
        List<string> imagesPathTesting
        {
            get;
            set;
        }
        //EigenObjectRecognizer class usage အတြက္လိုအပ္တာေတြ
        //Image Gray ပံုေတြကိုထည့္မယ့္ array
        Image<Gray, Byte>[] grayImages
        {
            // Null until a training folder is chosen, which btnTrainingStart_Click uses to refuse
            // training.
            get;
            set;
        }
        //Image Gray ပံုေတြရဲ့ namelabel ေတြထည့္မယ့္ array
        String[] grayImagesLabels
        {
            get;
            set;
        }
        //EigenObjectRecognizer instance variable
        PCA.EigenObjectRecognizer imageRecognizer
        {
            // Null until training has run; the test list handler checks this before calling
            // Recognize.
            get;
            set;
        }

        public MainForm()
        {
            InitializeComponent();
            //training ပံုေတြရဲ့ path
            folderBrowserTrainingImages.SelectedPath = Application.StartupPath;
            // Both dialogs open at the application folder and offer no new-folder button.
            folderBrowserTrainingImages.ShowNewFolderButton = false;
            //testing ပံုေတြရဲ့ path
            folderBrowserTestingImages.SelectedPath = Application.StartupPath;
            folderBrowserTestingImages.ShowNewFolderButton = false;
            lblTrainingEnd.Text = "Training process";
        }

        private void btnTrainingImagesSelection_Click(object sender, EventArgs e)
        {
            // The list is cleared before the dialog, so cancelling leaves it empty while the
            // previously loaded paths and images stay in memory.
            lstViewTrainImages.Items.Clear();
            if (folderBrowserTrainingImages.ShowDialog() == DialogResult.OK)
            {
                //path ေတြယူ
                imagesPathTraining = GetImagesPath(folderBrowserTrainingImages.SelectedPath);
                // Must follow the assignment above, since it reads imagesPathTraining.
                ShowTrainingListView();
                PrepareImagesAndLabelsArray();
            }
        }
        private void ShowTrainingListView()
        {
            lstViewTrainImages.Items.Add("Selected Folder:");
            lstViewTrainImages.Items.Add(folderBrowserTrainingImages.SelectedPath);
            lstViewTrainImages.Items.Add("\n");
            lstViewTrainImages.Items.Add("Loaded Images: (Select one to see it in the left box)");
            // Each entry drops the folder and one separator character, e.g. folder C:\faces and
            // path C:\faces\anna1.jpg show as anna1.jpg.
            lstViewTrainImages.Items.AddRange(Array.ConvertAll(imagesPathTraining.ToArray(), str => new ListViewItem(str.Remove(0, folderBrowserTrainingImages.SelectedPath.Length + 1))));
        }
        /// <summary>
        /// Fills grayImages and grayImagesLabels so that index i of both refers to
        /// imagesPathTraining[i]. Every listed file is loaded as an image.
        /// </summary>
        private void PrepareImagesAndLabelsArray()
        {
            string imgcurrentfile = "";
            grayImages = new Image<Gray, byte>[imagesPathTraining.Count];
            for(int i = 0 ; i < imagesPathTraining.Count;i++)
            {
                imgcurrentfile = imagesPathTraining[i];
                Image<Bgr, byte> img = new Image<Bgr, byte>(imgcurrentfile);
                //all pictures resize into our standard!!!
                Image<Bgr, byte> resizedImg = img.Resize(128, 120, Emgu.CV.CvEnum.INTER.CV_INTER_LINEAR,false);
                grayImages[i] = resizedImg.Convert<Gray, Byte>();
                // Only the gray copy is kept; the colour images are released at once.
                img.Dispose();
                resizedImg.Dispose();
            }

            // Now from our list path we extract the personname(layer), so eg if the path is like this " D:\\pics\\tammy5.bmp " then we need to extract the name in the middle: tammy
            grayImagesLabels = new String[imagesPathTraining.Count];
            for(int j=0;j< imagesPathTraining.Count;j++)
            {
                 //since names are capulated with extention taht is ".",so we need to find the "." index within the name
                int startIndex = imagesPathTraining[j].IndexOf('.', imagesPathTraining[j].LastIndexOf('\\') + 1);
                int endIndex = imagesPathTraining[j].LastIndexOf('\\');
                // Trace for C:\faces\anna12.jpg: endIndex is the last backslash, startIndex the
                // first dot after it, the substring is anna12 and trimming digits gives anna.
                // bob.smith.png gives bob, so images sharing a name form one label.
                grayImagesLabels[j] = imagesPathTraining[j].Substring(endIndex + 1, startIndex - (endIndex + 1)).TrimEnd("0123456789".ToCharArray());

            }
        }
        /// <summary>
        /// Lists the folder's image files, known by their extensions. Paths are joined with a
        /// backslash, which the list views rely on when they strip the folder.
        /// </summary>
        public List<string> GetImagesPath(string folderName)
        {
            string[] imageExtensions = { ".bmp", ".gif", ".jpeg", ".jpg", ".png", ".tif", ".tiff" };
            DirectoryInfo dir = new DirectoryInfo(folderName);
            FileInfo[] fileName = dir.GetFiles();
            List<string> files = new List<string>();
            for (int i = 0; i < fileName.Length; i++)
            {
                // Lowercasing first lets .JPG or .Png match the list.
                if (Array.IndexOf(imageExtensions, fileName[i].Extension.ToLowerInvariant()) >= 0)
                    files.Add(string.Format("{0}\\{1}", folderName, fileName[i].Name));
            }
            return files;
        }
        private void btnTrainingStart_Click(object sender, EventArgs e)
        {
            if (grayImages == null)
            {
                MessageBox.Show("You have not selected the training folder!");
                return;
            }
            lblTrainingEnd.Text = "Training has started!";
            lblTrainingEnd.ForeColor= System.Drawing.Color.Blue;
            termCrit = new MCvTermCriteria (0.001);
            // Runs on the UI thread, so the form does not respond until the constructor returns.
            imageRecognizer = new PCA.EigenObjectRecognizer(grayImages, grayImagesLabels, 5000, ref termCrit);
            if(imageRecognizer!=null)
            {
                lblTrainingEnd.Text = "Training Finished";
            }

        }

        /// <summary>
        /// Kept because the designer subscribes it; removing it breaks InitializeComponent.
        /// </summary>
        private void folderBrowserTrainingImages_HelpRequest(object sender, EventArgs e)
        {
        }

        private void lstViewTrainImages_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListView.SelectedIndexCollection selectedObj = lstViewTrainImages.SelectedIndices;
            if(selectedObj.Count==1)
            {
                // Rows 0 to 3 are the header rows, so row 4 is imagesPathTraining[0]; header
                // clicks do nothing.
                if(selectedObj[0]>3)
                {
                    // Shown at its file size, unlike the resized test image.
                    imageBoxTrainSelectedFace.Image = new Image<Bgr, byte>(imagesPathTraining[selectedObj[0] - 4]);
                }
            }
        }
        private void btnTestingImagesSlection_Click(object sender, EventArgs e)
        {
            lstViewTestImages.Items.Clear();
            if (folderBrowserTestingImages.ShowDialog() == DialogResult.OK)
            {
                imagesPathTesting = GetImagesPath(folderBrowserTestingImages.SelectedPath);
                //listview items
                lstViewTestImages.Items.Add("Selected Folder:");
                lstViewTestImages.Items.Add(folderBrowserTestingImages.SelectedPath);
                lstViewTestImages.Items.Add("\n");
                lstViewTestImages.Items.Add("Loaded Images: (Select one to see and test it)");
                lstViewTestImages.Items.AddRange(Array.ConvertAll(imagesPathTesting.ToArray(), str => new ListViewItem(str.Remove(0, folderBrowserTestingImages.SelectedPath.Length + 1))));
            }
        }
        /// <summary>
        /// Subscribed in the designer; removing it breaks InitializeComponent.
        /// </summary>
        private void imageBoxTestSelected_Click(object sender, EventArgs e)
        {

        }

        private void lstViewTestImages_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListView.SelectedIndexCollection selectedObj = lstViewTestImages.SelectedIndices;
            if (selectedObj.Count == 1)
            {
                if (selectedObj[0] > 3)
                {//show selected image in the centre box
                    // Same four-row offset as the training list, here into imagesPathTesting.
                    Image<Bgr, byte> selectedImg = new Image<Bgr, byte>(imagesPathTesting[selectedObj[0] - 4]);
                    Image<Bgr, byte>resizedSelectedImg = selectedImg.Resize(128, 120, Emgu.CV.CvEnum.INTER.CV_INTER_LINEAR, false);
                    selectedImg.Dispose();
                    // Releases the previously shown image before the box takes the new one.
                    if (imageBoxTestSelected.Image != null) imageBoxTestSelected.Image.Dispose();
                    imageBoxTestSelected.Image = resizedSelectedImg;
                    if (imageRecognizer == null)
                    {
                        MessageBox.Show("You have not done the training phase!");
                    }
                    else
                    {
                        // The gray copy of the shown 128x120 image is what gets recognized; the
                        // returned string goes to textBox1 unchanged.
                        string name = imageRecognizer.Recognize(resizedSelectedImg.Convert<Gray, Byte>());
                        textBox1.Text = name;
                    }
                }
            }
        }
    }
}
