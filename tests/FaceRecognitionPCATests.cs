/*
 * Drives the PCA face-recognition form with generated pictures. Face paints a noisy two-tone or
 * gray pattern, Folder writes such files into a new temp folder, and ChooseFolder presets the
 * form's private folder dialog and clicks the button that shows it, answering OK. The tests then
 * train, select list items and read the recognised name from textBox1. Each list view holds four
 * items ahead of the folder's files, so file rows start at index 4. Face and Folder are internal
 * so the other face tests reuse them.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Emgu.CV;
using Emgu.CV.Structure;
using Emgu.CV.UI;
using FaceRecognitionPCA;
using Xunit;

namespace Tests
{
    public class FaceRecognitionPCATests
    {
        /// <summary>
        /// One seeded generator is shared by every face, including those FaceRecognitionTests
        /// draws, so the noise a face gets depends on how many faces were drawn before it.
        /// </summary>
        private static readonly Random Noise = new Random(7);

        /// <summary>
        /// A made face: "left" is bright on its left half, "top" on its upper half, "gray" is
        /// mid gray all over; each copy has its own noise.
        /// </summary>
        internal static Bitmap Face(string kind, int width = 128, int height = 120)
        {
            Bitmap bmp = new Bitmap(width, height);
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    // Only "left" splits by column; "gray" ignores the split, and every other kind
                    // splits by row, so a 128 x 120 "top" face is bright for y below 60.
                    bool bright = kind == "left" ? x < width / 2 : y < height / 2;
                    int v = kind == "gray" ? 128 : bright ? 230 : 20;
                    // Noise runs from -15 to 15, so values stay within 5..35, 113..143 or 215..245
                    // and the clamp never changes them.
                    v = Math.Max(0, Math.Min(255, v + Noise.Next(-15, 16)));
                    bmp.SetPixel(x, y, Color.FromArgb(v, v, v));
                }
            }
            return bmp;
        }

        internal static string Folder(params string[] files)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            foreach (string file in files)
            {
                // The name's first dot-separated part picks the pattern: "bob" gives top, a name
                // starting with "gray" gives gray, and anything else, such as "alice", gives left.
                using (Bitmap face = Face(file.Split('.')[0] == "bob" ? "top" : file.StartsWith("gray") ? "gray" : "left"))
                {
                    face.Save(Path.Combine(folder, file));
                }
            }
            return folder;
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Clicks the button that opens the folder dialog, answering it with OK on the folder given.
        /// </summary>
        private static void ChooseFolder(MainForm form, string dialogField, string button, string folder)
        {
            // The path is set on the form's own dialog before the click, so when the shown window
            // is given OK the form reads this folder.
            FolderBrowserDialog dialog = (FolderBrowserDialog)typeof(MainForm).GetField(dialogField, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            dialog.SelectedPath = folder;
            Dialogs.CloseEach(() => Find<Button>(form, button).PerformClick(), shown =>
            {
                shown.DialogResult = DialogResult.OK;
            });
        }

        private static void Select(ListView list, int index)
        {
            // Clearing first leaves exactly one selected item for the form's selection handling.
            list.SelectedIndices.Clear();
            list.Items[index].Selected = true;
        }

        [Fact]
        public void TrainsOnAFolderAndRecognisesEachPerson()
        {
            string training = Folder("alice.1.png", "alice.2.png", "alice.3.png", "bob.1.png", "bob.2.png", "bob.3.png");
            string testing = Folder("alice.new.png", "bob.new.png", "gray.png");
            using (MainForm form = new MainForm())
            {
                form.Show();
                ChooseFolder(form, "folderBrowserTrainingImages", "btnTrainingImagesSelection", training);
                ListView trainList = Find<ListView>(form, "lstViewTrainImages");
                // Sorted because directory listing order is not fixed.
                Assert.Equal(new[] { "alice.1.png", "alice.2.png", "alice.3.png", "bob.1.png", "bob.2.png", "bob.3.png" },
                    trainList.Items.Cast<ListViewItem>().Skip(4).Select(i => i.Text).OrderBy(t => t));
                Select(trainList, 4);
                Assert.NotNull(Find<ImageBox>(form, "imageBoxTrainSelectedFace").Image);

                Find<Button>(form, "btnTrainingStart").PerformClick();
                Assert.Equal("Training Finished", Find<Label>(form, "lblTrainingEnd").Text);

                ChooseFolder(form, "folderBrowserTestingImages", "btnTestingImagesSlection", testing);
                ListView testList = Find<ListView>(form, "lstViewTestImages");
                TextBox result = Find<TextBox>(form, "textBox1");
                // The gray face matches neither person, so its expected name is empty.
                foreach (string expected in new[] { "alice", "bob", "" })
                {
                    int row = 4 + testList.Items.Cast<ListViewItem>().Skip(4).ToList()
                        .FindIndex(i => i.Text.StartsWith(expected == "" ? "gray" : expected));
                    Select(testList, row);
                    Assert.Equal(expected, result.Text);
                }
            }
        }

        [Fact]
        public void TrainingBeforeAFolderAndAnImageSelectedBeforeTrainingSaySo()
        {
            string testing = Folder("alice.new.png");
            using (MainForm form = new MainForm())
            {
                form.Show();
                int shown = 0;
                // Starting training with no folder chosen shows one message; selecting a test
                // image before any training shows a second and leaves the result empty.
                Dialogs.CloseEach(() => Find<Button>(form, "btnTrainingStart").PerformClick(), dialog => shown++);
                Assert.Equal(1, shown);
                ChooseFolder(form, "folderBrowserTestingImages", "btnTestingImagesSlection", testing);
                Dialogs.CloseEach(() => Select(Find<ListView>(form, "lstViewTestImages"), 4), dialog => shown++);
                Assert.Equal(2, shown);
                Assert.Equal("", Find<TextBox>(form, "textBox1").Text);
            }
        }

        [Fact]
        public void GetImagesPathListsTheImagesJoinedWithABackslash()
        {
            string folder = Folder("alice.1.png", "bob.2.JPG");
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "not an image");
            using (MainForm form = new MainForm())
            {
                // Only the image files come back, an upper-case .JPG included, each as the folder
                // and name joined with a backslash whatever the platform's separator.
                Assert.Equal(new[] { folder + "\\alice.1.png", folder + "\\bob.2.JPG" }, form.GetImagesPath(folder).OrderBy(p => p));
            }
        }
    }
}
