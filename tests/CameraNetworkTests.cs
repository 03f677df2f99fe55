/*
 * Runs the camera-network main form inside the test process and checks it from outside. Each test
 * seeds Settings.Default with a camera table built on the form's own schema. It then shows the
 * form while Dialogs.CloseEach answers or closes each modal window, and probes the loopback HTTP
 * server, the tray and password flow, load errors, the add-camera dialog and tile dragging. The
 * constructor resets the settings and picks a free port before any form listens, and Dispose
 * resets them again. Private handlers and menu items are reached by reflection on their names, so
 * renaming them in MainForm breaks these tests.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using CameraNetwork;
using Xunit;
using Settings = CameraNetwork.Properties.Settings;

namespace Tests
{
    /// <summary>
    /// Tests in one collection never run in parallel, and these share the static Settings.Default,
    /// MainForm.SilentStartup, CameraHTTPServer.CurrentFrames and the listening port.
    /// </summary>
    [Collection("CameraNetwork")]
    public class CameraNetworkTests : IDisposable
    {
        public CameraNetworkTests()
        {
            Settings.Default.Reset();
            // Binding to port 0 lets the operating system choose a free loopback port; the number
            // is copied into Settings and the listener stopped so the form's server can bind it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Settings.Default.Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
        }

        public void Dispose()
        {
            Settings.Default.Reset();
            // This flag is static and outlives the form, so it is cleared for the next test.
            MainForm.SilentStartup = false;
        }

        /// <summary>
        /// Takes its columns from a throwaway MainForm's BuildCameraTable, so each row must list
        /// its values in that column order; AcceptChanges marks the added rows Unchanged, as a
        /// table read back from settings would be.
        /// </summary>
        private static DataTable Cameras(params object[][] rows)
        {
            DataTable table;
            using (MainForm schema = new MainForm())
            {
                table = schema.BuildCameraTable();
            }
            foreach (object[] row in rows)
            {
                table.Rows.Add(row);
            }
            table.AcceptChanges();
            return table;
        }

        /// <summary>
        /// An active tile of the stand-in device, 320 x 240 at (10, 20).
        /// </summary>
        private static object[] Device(int id)
        {
            // By the checks below, index 0 is the key that Rows.Find looks up, index 6 is Active,
            // and the last four are X, Y, Width and Height; the device is the first entry of
            // MainForm.filters.
            return new object[] { id, 3, MainForm.filters[0].MonikerString, 10, "", "", true, "320 x 240", 10, 20, 320, 240 };
        }

        /// <summary>
        /// Shows the form, counting the messages its Load shows under the caption "Note:". The log
        /// file's warning, shown when the last form's server thread still holds the file, is
        /// closed and not counted.
        /// </summary>
        private static int ShowForm(MainForm form)
        {
            int messages = 0;
            // Dialogs shown modally during Load run inside Show, so CloseEach sees them; any
            // dialog left with no result, counted or not, is closed so that Show can return.
            Dialogs.CloseEach(form.Show, dialog => messages += dialog.Text == "Note:" ? 1 : 0);
            return messages;
        }

        /// <summary>
        /// Processes window messages every 20 ms until the condition holds or 10 s pass; it does
        /// not fail on timeout, so the caller's next check reports it.
        /// </summary>
        private static void Pump(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>
        /// CopyTo reads until the server closes the connection, so this blocks until the whole
        /// reply is sent, and it returns an empty array when the server closes without writing.
        /// </summary>
        private static byte[] Request(string request)
        {
            using (TcpClient client = new TcpClient("127.0.0.1", Settings.Default.Port))
            {
                NetworkStream stream = client.GetStream();
                byte[] bytes = Encoding.ASCII.GetBytes(request);
                stream.Write(bytes, 0, bytes.Length);
                MemoryStream reply = new MemoryStream();
                stream.CopyTo(reply);
                return reply.ToArray();
            }
        }

        private static CameraWindow Tile(MainForm form)
        {
            // Single fails unless the camera panel holds exactly one tile.
            return form.Controls.Find("pnlCameras", true)[0].Controls.OfType<CameraWindow>().Single();
        }

        [Fact]
        public void ServesTheActiveCamerasFramesAndSavesItsPlaceOnClose()
        {
            Settings.Default.Cameras = Cameras(Device(7));
            MainForm form = new MainForm();
            ShowForm(form);
            // The frame store is keyed by the camera id as a string; waiting for a frame under "7"
            // ensures the request below has an image to serve.
            Pump(() => CameraHTTPServer.CurrentFrames["7"] != null);

            // c=l asks for the camera list, whose last line is the address of camera 7 on the
            // configured port.
            string list = Encoding.ASCII.GetString(Request("GET /?c=l HTTP/1.1\r\n\r\n"));
            Assert.StartsWith("HTTP/1.1 200 OK", list);
            Assert.EndsWith(":" + Settings.Default.Port + "/?c=7", list);

            byte[] frame = Request("GET /?c=7 HTTP/1.1\r\n\r\n");
            // The body starts after the first blank line: if the separator begins at byte 96, the
            // JPEG starts at byte 100.
            int body = Encoding.ASCII.GetString(frame).IndexOf("\r\n\r\n") + 4;
            using (System.Drawing.Bitmap jpeg = new System.Drawing.Bitmap(new MemoryStream(frame, body, frame.Length - body)))
            {
                Assert.Equal(new System.Drawing.Size(320, 240), jpeg.Size);
            }

            // Reload drops the in-memory settings and reads the stored ones, so the check sees
            // what Close saved for the moved tile, with its size and Active flag kept.
            Tile(form).Location = new System.Drawing.Point(40, 60);
            form.Close();
            Settings.Default.Reload();
            DataRow saved = Settings.Default.Cameras.Rows.Find(7);
            Assert.Equal(new object[] { 40, 60, 320, 240, true }, new[] { saved["X"], saved["Y"], saved["Width"], saved["Height"], saved["Active"] });
        }

        private static T Member<T>(MainForm form, string name)
        {
            // GetField returns null for a wrong name, which shows up here as a
            // NullReferenceException.
            return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Program's "S" start: the window goes, the tray's double-click brings it back only with the
        /// password, and Unlock's password leaves Exit on the tray menu.
        /// </summary>
        [Fact]
        public void ASilentStartLeavesTheTrayWhichAsksThePassword()
        {
            Settings.Default.Cameras = Cameras();
            Settings.Default.PasswordProtect = true;
            Settings.Default.Password = "secret";
            using (MainForm form = new MainForm())
            {
                // With password protection on, a form shown minimized ends up hidden, as the wait
                // below confirms.
                form.WindowState = FormWindowState.Minimized;
                ShowForm(form);
                Pump(() => !form.Visible);
                Assert.False(form.Visible);

                // Calls a private tray handler by name, with a null sender and the given
                // arguments.
                Action<string, EventArgs> tray = (name, args) => typeof(MainForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { null, args });
                Action<Form, string> enter = (dialog, password) =>
                {
                    dialog.Controls.OfType<TextBox>().Single().Text = password;
                    dialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                };
                // Each answer double-clicks the tray icon; only a CheckPassword dialog gets the
                // password typed and OK clicked, and anything else that appears is closed by
                // CloseEach.
                Action<string> answer = password => Dialogs.CloseEach(() => tray("notifyIcon1_MouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)), dialog =>
                {
                    if (dialog is CheckPassword)
                    {
                        enter(dialog, password);
                    }
                });
                // A wrong password keeps the window hidden; the right one shows it.
                answer("wrong");
                Assert.False(form.Visible);
                answer("secret");
                Assert.True(form.Visible);

                ToolStripMenuItem unlock = Member<ToolStripMenuItem>(form, "unlockToolstripMenuItem");
                ToolStripMenuItem exit = Member<ToolStripMenuItem>(form, "exitToolstripMenuItem");
                // Clicking the tray icon refreshes the menu: before Unlock takes the password,
                // Unlock is available and Exit is not, and afterwards the reverse holds.
                tray("notifyIcon1_Click", EventArgs.Empty);
                Assert.Equal(new[] { true, false }, new[] { unlock.Available, exit.Available });
                Dialogs.CloseEach(unlock.PerformClick, dialog => enter(dialog, "secret"));
                tray("notifyIcon1_Click", EventArgs.Empty);
                Assert.Equal(new[] { false, true }, new[] { unlock.Available, exit.Available });
                form.Close();
            }
        }

        [Fact]
        public void ResettingAfterALoadErrorSavesTheEmptyTable()
        {
            // A DBNull Active value makes loading this row show an "Error" dialog; answering Yes
            // resets the table, and Reload proves the empty table was stored, not just held in
            // memory.
            object[] broken = Device(2);
            broken[6] = DBNull.Value;
            Settings.Default.Cameras = Cameras(Device(1), broken);
            MainForm form = new MainForm();
            Dialogs.CloseEach(form.Show, dialog =>
            {
                if (dialog.Text == "Error")
                {
                    dialog.Controls.OfType<Button>().Single(b => b.Text.Contains("Yes")).PerformClick();
                }
            });
            Settings.Default.Reload();
            Assert.Equal(0, Settings.Default.Cameras.Rows.Count);
        }

        [Fact]
        public void ARequestThatIsNotGetGetsNoReply()
        {
            Settings.Default.Cameras = Cameras();
            using (MainForm form = new MainForm())
            {
                ShowForm(form);
                // For a POST the server closes the connection without writing anything.
                Assert.Empty(Request("POST /?c=l HTTP/1.1\r\n\r\n"));
                form.Close();
            }
        }

        [Fact]
        public void ASavedTableMissingAColumnIsReplaced()
        {
            // A stored table without the Size column is replaced by an empty table with the
            // current schema, after one "Note:" message.
            DataTable old = Cameras(Device(1));
            old.Columns.Remove("Size");
            Settings.Default.Cameras = old;
            using (MainForm form = new MainForm())
            {
                Assert.Equal(1, ShowForm(form));
                Assert.True(Settings.Default.Cameras.Columns.Contains("Size"));
                Assert.Equal(0, Settings.Default.Cameras.Rows.Count);
                form.Close();
            }
        }

        [Fact]
        public void TheNextIdIsUsedOnlyOnOk()
        {
            Settings.Default.Cameras = Cameras();
            Settings.Default.NextCameraID = 5;
            using (MainForm form = new MainForm())
            {
                ShowForm(form);
                ToolStripMenuItem add = Member<ToolStripMenuItem>(form, "connectCameraToolStripMenuItem");

                // Cancel adds no row and leaves the next id at 5.
                Dialogs.CloseEach(add.PerformClick, dialog => dialog.Controls.OfType<Button>().Single(b => b.Text == "Cancel").PerformClick());
                Assert.Equal(5, Settings.Default.NextCameraID);
                Assert.Equal(0, Settings.Default.Cameras.Rows.Count);

                // OK with no device chosen is refused with a message; with one it is taken.
                int refusals = 0;
                // The first OK shows its message while still inside this callback. That message's
                // nested loop fires Idle, so CloseEach hands the message box back here, where it
                // is counted and closed. The second OK then adds the camera with id 5 and moves
                // the next id to 6.
                Dialogs.CloseEach(add.PerformClick, dialog =>
                {
                    if (dialog is AddCamera)
                    {
                        Button ok = dialog.Controls.OfType<Button>().Single(b => b.Text == "OK");
                        ok.PerformClick();
                        // ElementAt(1) is the second ComboBox in the dialog's Controls order, so
                        // adding a combo box before it changes which one is set.
                        dialog.Controls.OfType<ComboBox>().ElementAt(1).SelectedIndex = 0;
                        ok.PerformClick();
                    }
                    else
                    {
                        refusals++;
                    }
                });
                Assert.Equal(1, refusals);
                Assert.Equal(6, Settings.Default.NextCameraID);
                Assert.Equal(5, Convert.ToInt32(Settings.Default.Cameras.Rows[0]["CameraID"]));
                form.Close();
            }
        }

        [Fact]
        public void ADragKeepsTheTileInsideTheWindow()
        {
            Settings.Default.Cameras = Cameras(Device(1));
            using (MainForm form = new MainForm())
            {
                ShowForm(form);
                CameraWindow tile = Tile(form);
                Action<string, int, int> mouse = (name, x, y) => typeof(MainForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { tile, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
                // The tile starts with Left 10 and Top 20 from the seeded row. A move is taken on
                // each axis only if Left stays between 6 - width and right - 6, and Top is at most
                // bottom - 51. A move past a bound is refused, not clamped: that axis keeps its
                // old value while the other axis may still move.
                int right = form.ClientRectangle.Width, bottom = form.ClientRectangle.Height;
                // The width as the tile has it now: under load Mono can still be replaying the X
                // server's configure events, with the tile's first width of 150.
                int width = tile.Width;

                mouse("CameraControl_MouseDown", 0, 0);
                // The grab point is (0, 0): the tile moves by the pointer's position.
                mouse("CameraControl_MouseMove", -10 - (width - 5), 0);
                Assert.Equal(10, tile.Left);
                // One pixel less of travel gives 6 - width, the lowest Left taken.
                mouse("CameraControl_MouseMove", -10 - (width - 6), 0);
                Assert.Equal(6 - width, tile.Left);
                // From 6 - width this reaches right - 5, one past the upper bound, so Left is
                // unchanged.
                mouse("CameraControl_MouseMove", right - 5 + (width - 6), 0);
                Assert.Equal(6 - width, tile.Left);
                // X lands on right - 6 and is taken, while Y would put Top at bottom - 50 and is
                // refused, leaving Top at 20.
                mouse("CameraControl_MouseMove", right - 6 + (width - 6), bottom - 50 - 20);
                Assert.Equal(right - 6, tile.Left);
                Assert.Equal(20, tile.Top);
                // bottom - 51 is the lowest Top taken.
                mouse("CameraControl_MouseMove", 0, bottom - 51 - 20);
                Assert.Equal(bottom - 51, tile.Top);
                // Mouse up writes the final position into the tile's CameraConfig.
                mouse("CameraControl_MouseUp", 0, 0);
                Assert.Equal(new[] { right - 6, bottom - 51 }, new[] { tile.CameraConfig.X, tile.CameraConfig.Y });
                form.Close();
            }
        }
    }
}
