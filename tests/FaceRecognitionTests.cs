/*
 * Drives the database-backed face-recognition form. Each test gets a new SQLite database, built
 * from the shipped schema in a temp folder named by SQL_DATA_DIR, and checks what the form stored
 * through the sqlite3 shell. CameraOn writes generated face frames to a folder named by
 * CAMERA_FRAMES while the form is built, turns the camera on and pumps until a frame shows.
 * Prepare then captures faces and fills the new-person dialog. Controls are found by name, menu
 * items through all nested drop-downs and private members by reflection, so renaming them breaks
 * these tests.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Emgu.CV.UI;
using FaceRecognition;
using Xunit;

namespace Tests
{
    public class FaceRecognitionTests
    {
        private readonly string _database;

        public FaceRecognitionTests()
        {
            // A fresh database, made from the shipped schema as the start command makes it.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("SQL_DATA_DIR", folder);
            _database = Path.Combine(folder, "FaceRecognition.db");
            // The schema is found four folders above the test binaries, so the build output layout
            // must keep that depth.
            Sqlite(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "FaceRecognition", "schema.sql")));
        }

        /// <summary>
        /// What the sqlite3 shell prints for the SQL given on the database.
        /// </summary>
        private string Sqlite(string sql)
        {
            // The shell waits for a lock, as the program's own connections do: a reader the program
            // left open may be closing in the finalizer.
            ProcessStartInfo start = new ProcessStartInfo("sqlite3", "-cmd \".timeout 5000\" " + _database);
            // Closing stdin lets the shell reach end of input and exit, and reading all output
            // before WaitForExit keeps a full pipe from stalling it. Rows come back one per line
            // with columns joined by '|', so a pair of counts reads "0|0".
            start.UseShellExecute = false;
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;
            using (Process sqlite = Process.Start(start))
            {
                sqlite.StandardInput.Write(sql);
                sqlite.StandardInput.Close();
                string output = sqlite.StandardOutput.ReadToEnd();
                sqlite.WaitForExit();
                return output.Trim();
            }
        }

        /// <summary>
        /// A form whose camera shows the made face of the kind given, turned on and showing frames.
        /// </summary>
        private static MainForm CameraOn(string kind)
        {
            string frames = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(frames);
            for (int i = 0; i < 3; i++)
            {
                using (Bitmap face = FaceRecognitionPCATests.Face(kind, 240, 200))
                {
                    face.Save(Path.Combine(frames, i + ".png"));
                }
            }
            // The camera stand-in reads the folder when the form creates it.
            Environment.SetEnvironmentVariable("CAMERA_FRAMES", frames);
            MainForm form = new MainForm();
            // Cleared at once so that forms made later in the process get no frames from this
            // folder.
            Environment.SetEnvironmentVariable("CAMERA_FRAMES", null);
            form.Show();
            Item(form, "btnTurnCameraOn").PerformClick();
            Stopwatch watch = Stopwatch.StartNew();
            // Raises Idle by hand as well as processing messages, for up to 10 s, until the
            // capture box shows an image; there is no failure on timeout.
            while (Find<ImageBox>(form, "captureImageBox").Image == null && watch.ElapsedMilliseconds < 10000)
            {
                Application.RaiseIdle(EventArgs.Empty);
                Application.DoEvents();
            }
            return form;
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        private static ToolStripItem Item(Form form, string name)
        {
            // Single needs exactly one item with this Name across every tool strip, drop-down
            // children included.
            return form.Controls.OfType<ToolStrip>().SelectMany(s => Flatten(s.Items)).Single(i => i.Name == name);
        }

        private static System.Collections.Generic.IEnumerable<ToolStripItem> Flatten(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                yield return item;
                if (item is ToolStripDropDownItem)
                {
                    foreach (ToolStripItem child in Flatten(((ToolStripDropDownItem)item).DropDownItems))
                    {
                        yield return child;
                    }
                }
            }
        }

        private static void Click(Form form, string button)
        {
            Find<Button>(form, button).PerformClick();
            // Lets messages queued by the click run before the next step.
            Application.DoEvents();
        }

        /// <summary>
        /// Start Preparation, the captures given (ten by default), and New Person with the names
        /// given.
        /// </summary>
        private static void Prepare(MainForm form, string firstName, string surname, string id, int faces = 10)
        {
            Item(form, "preparationToolStripMenuItem").PerformClick();
            for (int i = 0; i < faces; i++)
            {
                Click(form, "btnCapture");
            }
            Dialogs.CloseEach(() => Click(form, "btnNewPerson"), dialog =>
            {
                // The dialog's text boxes, in Controls order, take the first name, surname and id.
                TextBox[] fields = dialog.Controls.OfType<TextBox>().ToArray();
                fields[0].Text = firstName;
                fields[1].Text = surname;
                fields[2].Text = id;
                dialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            });
        }

        /// <summary>
        /// The first stored-face box's image, as PNG.
        /// </summary>
        private static byte[] FirstFace(MainForm form)
        {
            // Compared as PNG bytes so that two images are equal by their pixels, not by
            // reference.
            PictureBoxControlArray boxes = (PictureBoxControlArray)typeof(MainForm).GetField("picBoxControlArray", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            using (MemoryStream png = new MemoryStream())
            {
                boxes[0].Image.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                return png.ToArray();
            }
        }

        private static int Messages(Action run)
        {
            int shown = 0;
            Dialogs.CloseEach(run, dialog => shown++);
            return shown;
        }

        [Fact]
        public void TwoPeopleSavedAreBrowsedTrainedAndRecognised()
        {
            MainForm ann = CameraOn("left");
            Prepare(ann, "Ann", "Lee", "A1");
            Click(ann, "btnSave");
            Item(ann, "startRecognitionToolStripMenuItem").PerformClick();
            Click(ann, "btnCapture");
            // Recognising with Ann saved but nothing trained shows one message.
            Assert.Equal(1, Messages(() => Click(ann, "btnRecognize")));

            MainForm bob = CameraOn("top");
            Prepare(bob, "Bob", "Brown", "ABC200");
            Click(bob, "btnSave");

            Click(bob, "button2");
            // button2 starts browsing at the first stored person, and Next reaches Bob as the
            // second of two.
            Assert.Equal("Ann", Find<Label>(bob, "lblPersonName").Text);
            Click(bob, "btnNext");
            Assert.Equal("2/2", Find<Label>(bob, "lblPersonCount").Text);
            Assert.Equal("Bob", Find<Label>(bob, "lblPersonName").Text);
            // Bob's first stored face, kept to show that the split button's own click leaves it in
            // the first box.
            byte[] bobsFace = FirstFace(bob);
            ((ToolStripSplitButton)Item(bob, "btnGetImages")).PerformButtonClick();
            Assert.Equal(bobsFace, FirstFace(bob));
            Assert.True(Find<Button>(bob, "btnPrevious").Enabled);
            Click(bob, "btnPrevious");
            Assert.Equal("1/2", Find<Label>(bob, "lblPersonCount").Text);
            Click(bob, "btnGetImageFromDB");

            Click(bob, "button1");
            string[] labels = (string[])typeof(MainForm).GetProperty("grayImagesLabels", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(bob);
            // Training gives one label per stored face, ten per person in save order, each as
            // id:first name,surname.
            Assert.Equal(Enumerable.Repeat("A1:Ann,Lee", 10).Concat(Enumerable.Repeat("ABC200:Bob,Brown", 10)), labels);
            Item(bob, "startRecognitionToolStripMenuItem").PerformClick();
            Click(bob, "btnCapture");
            Click(bob, "btnRecognize");
            Assert.Equal("ABC200:Bob,Brown", Find<Label>(bob, "lblName").Text);

            // Ann's form trains from the same database, which now holds both people, and still
            // recognises her.
            Click(ann, "button1");
            Click(ann, "btnCapture");
            Click(ann, "btnRecognize");
            Assert.Equal("A1:Ann,Lee", Find<Label>(ann, "lblName").Text);
            ann.Dispose();
            bob.Dispose();
        }

        [Fact]
        public void WithoutAFrameCaptureTakesNothingAndRecognizeAsksForTraining()
        {
            MainForm form = new MainForm();
            form.Show();
            Item(form, "preparationToolStripMenuItem").PerformClick();
            Click(form, "btnCapture");
            Item(form, "startRecognitionToolStripMenuItem").PerformClick();
            Click(form, "btnCapture");
            Assert.Equal(1, Messages(() => Click(form, "btnRecognize")));
            form.Dispose();
        }

        [Fact]
        public void SaveRecordToDBStoresTheFirstNameAndRefusesAnIdThatExists()
        {
            MainForm form = CameraOn("left");
            // A save that fails at the fourth face, with three captured, is rolled back whole.
            Prepare(form, "Fay", "Hill", "F2", 3);
            Assert.Equal(2, Messages(() => form.SaveRecordToDB("F2")));
            // The pair reads "0|0": no Employees row and no Images row remain for F2.
            Assert.Equal("0|0", Sqlite("select count(*), (select count(*) from Images where Id = 'F2') from Employees where Id = 'F2';"));

            Prepare(form, "Eve", "Moss", "E1");
            // Captured faces and a filled dialog write nothing until the save.
            Assert.False(form.RecordExists("E1"));

            form.SaveRecordToDB("E1");
            Assert.True(form.RecordExists("E1"));
            // Name holds the first name only, and all ten captures are stored.
            Assert.Equal("Eve|10", Sqlite("select Name, (select count(*) from Images where Id = 'E1') from Employees;"));

            // Saving an id that exists shows one message and changes no row.
            Assert.Equal(1, Messages(() => form.SaveRecordToDB("E1")));
            Assert.Equal("Eve|10", Sqlite("select Name, (select count(*) from Images where Id = 'E1') from Employees;"));

            // The catalog stays in WAL mode, and the next write goes on.
            Assert.Equal(0, Messages(() => Click(form, "btnSave")));
            // The shell prints the journal mode, then the stored name, one per line.
            Assert.Equal("wal\nEve", Sqlite("pragma journal_mode; select Name from Employee;"));
            form.Dispose();
        }
    }
}
