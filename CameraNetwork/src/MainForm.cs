/*
 * Shows camera tiles on a panel, one per row of the camera DataTable kept in application settings,
 * and serves them through a shared HTTP server. On load, the stored table's columns are checked
 * against the schema from BuildCameraTable, each row becomes a CameraWindow, the server starts on
 * the configured port, and the desktop screen saver is switched off in the registry. Tiles are
 * dragged with the left button and edited, toggled or deleted from a right-click menu, with
 * ContextTarget linking the click to the menu handler. Exit copies each tile's row back into the
 * settings table, saves, deactivates the tiles, stops the server and restores the screen saver
 * value. Static helpers append to log.txt only after Load managed to create it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using NetFwTypeLib;


using AForge.Video;
using AForge.Video.DirectShow;

namespace CameraNetwork
{
    public partial class MainForm : Form
    {        
        #region Member Variables
        
        /// <summary>
        /// One server for the whole process; Load sets its port from settings before StartServer,
        /// and Exit calls StopServer.
        /// </summary>
        public static CameraHTTPServer HTTPServer = new CameraHTTPServer();
        /// <summary>
        /// DirectShow video input devices, enumerated once when the class's static fields
        /// initialise.
        /// </summary>
        public static FilterInfoCollection filters = new FilterInfoCollection(FilterCategory.VideoInputDevice);
        private static string NL=Environment.NewLine;
        /// <summary>
        /// Set only after Load has created the log file; while false, both log helpers return
        /// without touching the disk.
        /// </summary>
        private static bool _logging;
        /// <summary>
        /// Folder prefix for log.txt; empty until Load fills it in, after which it always ends with
        /// a backslash.
        /// </summary>
        public static string AppPath = "";
        /// <summary>
        /// Set when the form is already minimized during Load; MainForm_Shown then hides the
        /// window.
        /// </summary>
        internal static bool SilentStartup = false;
        #endregion
        #region ClassInit
        public MainForm()
        {
            InitializeComponent();
        }
        #endregion

        private void MainForm_Load(object sender, EventArgs e)
        {
            
            this.Text = this.Text + " v" + Application.ProductVersion;
            try
            {
                // WriteAllText replaces any earlier file, so each run starts a new log containing
                // only this header line.
                File.WriteAllText(AppPath + "log.txt", "CameraNetwork Log Start: " + DateTime.Now.ToString() + Environment.NewLine);
                _logging = true;
            }
            catch (Exception ex)
            {
                // Answering No closes the form. Answering Yes carries on with _logging still
                // false, so nothing is logged in this run.
                if (MessageBox.Show("We could not create a log file in the CameraNetwork application directory. This is usually due to UAC permissions. Please run CameraNetwork Server with administrator access. talraNia Server requires write permission to the application folder to work properly. (" + ex.Message + "). Do you want to continue?", "Warning:", MessageBoxButtons.YesNo)== DialogResult.No)
                {
                    Close();
                    return;
                }
            }
            
            try
            {
                // Right-clicking the tray icon opens the Unlock/Exit menu, which notifyIcon1_Click
                // adjusts.
                notifyIcon1.ContextMenuStrip = ctxtTaskbar;

                // Reading IPAddress resolves and caches the machine's IPv4 address on first use.
                lblAddress.Text = "Local Server: http://" + IPAddress + ":" + Properties.Settings.Default.Port;
                
                    // Lowercases the startup path and strips a \bin\debug or \bin\release tail,
                    // then collapses doubled backslashes. For example, "C:\Proj\bin\Debug" becomes
                    // "c:\proj\bin\debug", then "c:\proj\".
                    AppPath = Application.StartupPath.ToLower().Replace("\\bin\\debug", "\\").Replace("\\bin\\release", "\\").Replace("\\\\","\\");
                                   
                    
                    // Without a trailing backslash, AppPath + "log.txt" would join onto the
                    // folder's name instead of placing the file inside it.
                    if (!AppPath.EndsWith("\\"))
                        AppPath += "\\";
                    if (WindowState == FormWindowState.Minimized)
                        SilentStartup = true;
               
                // An empty table with the current schema. It serves as the default and as the
                // reference for the column check below.
                DataTable defaultCameraTable= BuildCameraTable();

                bool defaultSetup = true;

                // The stored table counts as current only if it contains every schema column.
                // Extra stored columns do not matter.
                if (Properties.Settings.Default.Cameras != null)
                {
                    foreach (DataColumn dc in defaultCameraTable.Columns)
                    {
                        if (!Properties.Settings.Default.Cameras.Columns.Contains(dc.ColumnName))
                            defaultSetup = false;
                    }
                }
                else
                    Properties.Settings.Default.Cameras = defaultCameraTable;

                // A table with a missing column is replaced by the empty one, which drops every
                // stored camera.
                if (!defaultSetup)
                {
                    Properties.Settings.Default.Cameras = defaultCameraTable;
                    MessageBox.Show("We have added new functionality to MotionCapture. You will need to add your cameras again.","Note:");
                }

                // Counts the rows whose tile failed to display. Each failure is reported, and
                // loading moves on to the next row.
                int errs = 0;
                foreach (DataRow CameraRow in Properties.Settings.Default.Cameras.Rows)
                {
                    try
                    {
                        DisplayCamera(CameraRow);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Error Displaying Camera:");
                        errs++;          
                    }
                }

                if (errs != 0)
                {
                    if (MessageBox.Show("There were errors loading the previous configuration. Do you want to quit and reset settings?", "Error", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // Clone copies only the schema, not the rows. Close runs FormClosing and
                        // then Exit, which saves this empty table.
                        Properties.Settings.Default.Cameras = defaultCameraTable.Clone();
                        Close();
                        return;
                    }
                }

                // The port has to be assigned before StartServer, which is called next.
                HTTPServer.port = Properties.Settings.Default.Port;
                try
                {
                    // A failed start is only reported; the tiles stay up without the server.
                    HTTPServer.StartServer();
                } catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error:");                
                }
                // Opens HKCU\Control Panel\Desktop for writing. The using statement disposes only
                // the parent key, while the child stays open in regkeyScreenSaver for Exit.
                using (Microsoft.Win32.RegistryKey controlPanel = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Control Panel"))
                    regkeyScreenSaver = controlPanel.OpenSubKey("Desktop", true);
                // Keeps the user's value so Exit can write it back.
                origScreenSaveSetting = regkeyScreenSaver.GetValue("ScreenSaveActive");
                // "0" turns the screen saver off while the program runs.
                regkeyScreenSaver.SetValue("ScreenSaveActive", "0");
                Application.DoEvents();
                // Keeps Program.mutex reachable by the garbage collector at least until this point
                // in Load.
                GC.KeepAlive(Program.mutex);
                
            }
            catch (Exception ex)
            {
                // Shows the outer message, then the message of each inner exception in turn,
                // walking down to the innermost one.
                MessageBox.Show(ex.Message, "Form_Load Error:");
                while (ex.InnerException != null)
                {
                    MessageBox.Show(ex.InnerException.Message, "Error:");
                    ex = ex.InnerException;
                }
            }

        }

        /// <summary>
        /// A silent start leaves only the tray icon, whose double-click shows the window again.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            if (SilentStartup)
                Hide();
        }

        /// <summary>
        /// Builds a tile from a stored row. Events are wired first, and the tile is then placed at
        /// the row's X, Y, Width and Height before Settings_Changed applies the configuration.
        /// </summary>
        private void DisplayCamera(DataRow _drCamera)
        {
            CameraWindow ctab = new CameraWindow();
            SetCameraEvents(ctab);
            ctab.InitialiseCameraFromDataRow(_drCamera);
            ctab.BackColor = Color.Black;
            
            pnlCameras.Controls.Add(ctab);
            // The position is set only after the tile has been added to pnlCameras, so it is
            // measured in the panel's client coordinates.
            ctab.Location = new System.Drawing.Point(ctab.CameraConfig.X,ctab.CameraConfig.Y);
            ctab.Size = new System.Drawing.Size(ctab.CameraConfig.Width, ctab.CameraConfig.Height);
            ctab.BringToFront();
            ctab.Settings_Changed();
        }

        /// <summary>
        /// Each call adds one more set of handlers. A tile therefore gets them once: from
        /// DisplayCamera, or from AddCamera after OK.
        /// </summary>
        private void SetCameraEvents(CameraWindow CameraControl)
        {
            CameraControl.MouseEnter += new EventHandler(CameraControl_MouseEnter);
            CameraControl.MouseDown += new MouseEventHandler(CameraControl_MouseDown);               
            CameraControl.MouseUp += new MouseEventHandler(CameraControl_MouseUp);
            CameraControl.MouseLeave += new EventHandler(CameraControl_MouseLeave);
            CameraControl.MouseMove += new MouseEventHandler(CameraControl_MouseMove);
            CameraControl.DoubleClick += new EventHandler(CameraControl_DoubleClick);
            CameraControl.KeyDown += new KeyEventHandler(CameraControl_KeyDown);
        }

        /// <summary>
        /// Empty handler; it only receives keys once MouseMove has given the tile focus.
        /// </summary>
        void CameraControl_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// A double-click opens the same editor as the context menu's Edit item.
        /// </summary>
        void CameraControl_DoubleClick(object sender, EventArgs e)
        {
            EditCamera(((CameraWindow)sender).CameraRow);
            
        }


        /// <summary>
        /// Finds the tile by CameraID among the panel's controls, not by row identity. If no tile
        /// matches, nothing happens. Settings_Changed runs after the dialog whatever its result.
        /// </summary>
        void EditCamera(DataRow _CR)
        {
            int camID = Convert.ToInt32(_CR["CameraID"]);

            CameraWindow ctab = null;
            foreach (Control ctrl in pnlCameras.Controls)
            {
                // This is an exact type comparison, so controls whose type derives from
                // CameraWindow are skipped.
                if (ctrl.GetType() == typeof(CameraWindow))
                {
                    CameraWindow c = (CameraWindow)ctrl;
                    if (c.CameraConfig.CameraID == camID)
                    {
                        ctab = c;
                        break;
                    }
                }
            }

            if (ctab != null)
            {                
                AddCamera ac = new AddCamera();
                ac.CameraControl = ctab;
                ac.ShowDialog();
                ctab.Settings_Changed();                
            }
        }

        /// <summary>
        /// While the left button is held, CameraConfig.X/Y hold the grab point that MouseDown
        /// recorded. Example: grab at 40, pointer now at 55 in tile coordinates, Left 100 gives
        /// newx 115. A move is applied only if at least 5 px of the tile stays inside the form
        /// horizontally, with a 50 px margin at the bottom.
        /// </summary>
        private void CameraControl_MouseMove(object sender, MouseEventArgs e)
        {
            CameraWindow CameraControl = (CameraWindow)sender;
            if (e.Button == MouseButtons.Left)
            {
                int newx = CameraControl.Left + (e.X - CameraControl.CameraConfig.X);
                int newy = CameraControl.Top + (e.Y - CameraControl.CameraConfig.Y);
                if ((newx + CameraControl.Width > 5) && (newx < this.ClientRectangle.Width - 5))
                {
                    CameraControl.Left = newx;
                }
                if ((newy + CameraControl.Height > 5) && (newy < this.ClientRectangle.Height - 50))
                {
                    CameraControl.Top = newy;
                }
            }
            // Runs on every move, button held or not, so the tile under the pointer takes keyboard
            // focus.
            CameraControl.Focus();
            
        }

        /// <summary>
        /// With the left button, CameraConfig.X/Y briefly hold the grab offset rather than the
        /// position, until MouseUp puts the position back. With the right button, the tile is
        /// recorded in ContextTarget, and only the one of Activate or Set Inactive that matches
        /// Active is shown.
        /// </summary>
        private void CameraControl_MouseDown(object sender, MouseEventArgs e)
        {
            CameraWindow CameraControl = (CameraWindow)sender;
            if (e.Button == MouseButtons.Left)
            {
                CameraControl.CameraConfig.X = e.X;
                CameraControl.CameraConfig.Y = e.Y;
                CameraControl.BringToFront();
                
            }
            else if (e.Button == MouseButtons.Right)
            {
                this.ContextTarget = CameraControl;
                this.setInactiveToolStripMenuItem.Visible = false;
                this.activateToolStripMenuItem.Visible = false;
                if (CameraControl.CameraConfig.Active)
                    this.setInactiveToolStripMenuItem.Visible = true;
                else
                    this.activateToolStripMenuItem.Visible = true;
                ctxtMenu.Show(CameraControl, new Point(e.X, e.Y));
            }
        }
             
        /// <summary>
        /// Replaces the grab offset left by MouseDown with the tile's actual position in the panel.
        /// </summary>
        private void CameraControl_MouseUp(object sender, MouseEventArgs e)
        {
            CameraWindow CameraControl = (CameraWindow)sender;
            if (e.Button == MouseButtons.Left)
            {
                CameraControl.CameraConfig.X = CameraControl.Left;
                CameraControl.CameraConfig.Y = CameraControl.Top;
            }
        }

        /// <summary>
        /// Together with MouseEnter, shows a hand cursor only while the pointer is over a tile.
        /// </summary>
        private void CameraControl_MouseLeave(object sender, EventArgs e)
        {
            CameraWindow CameraControl = (CameraWindow)sender;
            CameraControl.Cursor = Cursors.Default;
        }

        private void CameraControl_MouseEnter(object sender, EventArgs e)
        {
            CameraWindow CameraControl = (CameraWindow)sender;
            CameraControl.Cursor = Cursors.Hand;
        }

        #region class methods
        /// <summary>
        /// An empty string means not resolved yet. Assigning "" through the setter makes the next
        /// read resolve again.
        /// </summary>
        private static string _ipaddress = "";

        /// <summary>
        /// Takes the host's addresses in DNS order and picks the first IPv4 address equal to the
        /// IPAddress setting, or the first IPv4 address at all if the setting is empty. With no
        /// match it uses "localhost". The result is cached and written back into the setting.
        /// </summary>
        public static string IPAddress
        {
            get
            {
                
                if (_ipaddress == "")
                {
                    System.Net.IPAddress[] localIPs = Dns.GetHostEntry(Dns.GetHostName()).AddressList;
                    for (int i = 0; i < localIPs.Length; i++)
                    {
                        System.Net.IPAddress localip = localIPs[i];
                        // "InterNetwork" is the AddressFamily name for IPv4, so IPv6 addresses are
                        // skipped.
                        if (localip.AddressFamily.ToString() == "InterNetwork")
                        {
                            if (localip.ToString() == Properties.Settings.Default.IPAddress || Properties.Settings.Default.IPAddress == "")
                            {
                                _ipaddress = localip.ToString();
                                break;
                            }

                        }
                    }

                    if (_ipaddress == "")
                        _ipaddress = "localhost";
                    // The chosen address goes into settings, so a later resolve prefers the same
                    // one.
                    Properties.Settings.Default.IPAddress = _ipaddress;
                }
                return _ipaddress;
            }
            set
            {
                _ipaddress = value;
            }
        }

               
        /// <summary>
        /// Defines the camera schema. CameraID is the primary key, which lets Rows.Find in Exit
        /// work and makes Rows.Add reject duplicate IDs.
        /// </summary>
        public DataTable BuildCameraTable()
        {
            DataTable Cameras= new DataTable("Cameras");
                Cameras.Columns.Add("CameraID", System.Type.GetType("System.Int32"));
                Cameras.Columns.Add("SourceIndex", System.Type.GetType("System.Int32"));
                Cameras.Columns.Add("VideoSourceString", System.Type.GetType("System.String"));
                Cameras.Columns.Add("FrameInterval", System.Type.GetType("System.Int32"));
                Cameras.Columns.Add("CameraLogin", System.Type.GetType("System.String"));
                Cameras.Columns.Add("CameraPassword", System.Type.GetType("System.String"));
                Cameras.Columns.Add("Active", System.Type.GetType("System.Boolean"));
                Cameras.Columns.Add("Size", System.Type.GetType("System.String"));
                Cameras.Columns.Add("X", System.Type.GetType("System.Int32"));
                Cameras.Columns.Add("Y", System.Type.GetType("System.Int32"));
                Cameras.Columns.Add("Width", System.Type.GetType("System.Int32"));
                Cameras.Columns.Add("Height", System.Type.GetType("System.Int32"));
                Cameras.PrimaryKey = new DataColumn[] { Cameras.Columns["CameraID"] };

                // Leaves the new empty table with no pending changes.
                Cameras.AcceptChanges();
            return Cameras;
        }
               

        #endregion

        #region Menu Functions
        /// <summary>
        /// Set by a right-click in CameraControl_MouseDown and read by the four context menu
        /// handlers that follow.
        /// </summary>
        object ContextTarget = null;
        /// <summary>
        /// The HKCU Control Panel\Desktop key opened in Load and closed in Exit.
        /// </summary>
        Microsoft.Win32.RegistryKey regkeyScreenSaver;
        /// <summary>
        /// The ScreenSaveActive value read before Load overwrote it.
        /// </summary>
        object origScreenSaveSetting;

        /// <summary>
        /// Marks the row active, then Settings_Changed applies the change to the tile.
        /// </summary>
        private void activateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ContextTarget.GetType() == typeof(CameraWindow))
            {
                CameraWindow CameraControl = (CameraWindow)ContextTarget;
                CameraControl.CameraRow["Active"] = true;
                CameraControl.Settings_Changed();
            }
        }

        /// <summary>
        /// Mirrors Activate, but writes false to the row's Active column.
        /// </summary>
        private void setInactiveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ContextTarget.GetType() == typeof(CameraWindow))
            {
                CameraWindow CameraControl = (CameraWindow)ContextTarget;
                CameraControl.CameraRow["Active"] = false;
                CameraControl.Settings_Changed();
            }
        }


        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ContextTarget.GetType() == typeof(CameraWindow))
            {
                EditCamera(((CameraWindow)ContextTarget).CameraRow);                
            }
        }

        /// <summary>
        /// Goes through RemoveCamera. Outside shutdown, that removes both the tile and its settings
        /// row.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ContextTarget.GetType() == typeof(CameraWindow))
            {
                RemoveCamera((CameraWindow)ContextTarget);
            }
        }

        private void connectCameraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddCamera();
        }

        /// <summary>
        /// Builds a detached row from NewRow with default values and shows it in a tile before the
        /// dialog opens. On OK the row gets the next CameraID, joins the settings table and
        /// receives mouse handlers. On any other result the tile is deactivated, removed and
        /// disposed, and the row never enters the table.
        /// </summary>
        private void AddCamera()
        {
                CameraWindow ctab = new CameraWindow();

                DataRow drCamera = Properties.Settings.Default.Cameras.NewRow();

                // Marks the camera as having no ID yet; a real ID is assigned only after OK.
                drCamera["CameraID"] = -1;
                drCamera["SourceIndex"] = 3;
                drCamera["VideoSourceString"] = "";
                drCamera["FrameInterval"] = 10;
                drCamera["CameraLogin"] = "";
                drCamera["CameraPassword"] = "";
                drCamera["Size"] = "320 x 240";
                drCamera["X"] = 0;
                drCamera["Y"] = 0;
                drCamera["Width"] = 320;
                drCamera["Height"] = 240;
                drCamera["Active"] = false;
                
                ctab.InitialiseCameraFromDataRow(drCamera);
                ctab.BackColor = Color.Black;
                pnlCameras.Controls.Add(ctab);                
                ctab.Location = new System.Drawing.Point(0, 0);                
                ctab.Size = new System.Drawing.Size(320, 240);
                // Only new tiles get AutoSize; tiles built by DisplayCamera keep the size stored
                // in their row.
                ctab.AutoSize = true;
                ctab.BringToFront();
                AddCamera frmConfig = new AddCamera();
                frmConfig.CameraControl = ctab;
                frmConfig.ShowDialog();

                if (frmConfig.DialogResult == DialogResult.OK)
                {
                    // Takes the ID from the NextCameraID counter and then advances it, so an ID
                    // freed by a delete is never handed out again.
                    frmConfig.CameraControl.CameraConfig.CameraID = Properties.Settings.Default.NextCameraID;
                    frmConfig.CameraControl.CameraRow["CameraID"] = frmConfig.CameraControl.CameraConfig.CameraID;
                    Properties.Settings.Default.NextCameraID++;
                    // The row came from NewRow on this same table, so Rows.Add accepts it, and the
                    // primary key rejects a repeated ID.
                    Properties.Settings.Default.Cameras.Rows.Add(frmConfig.CameraControl.CameraRow);
                    Properties.Settings.Default.Cameras.AcceptChanges();
                    SetCameraEvents(ctab);
                    ctab.Settings_Changed();
                } else
                {
                    ctab.CameraConfig.Active = false;
                    ctab.Settings_Changed();
                    pnlCameras.Controls.Remove(ctab);
                    ctab.Dispose();
                }
                frmConfig.Dispose();  
        }

        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ServerSettings ss = new ServerSettings();            
            ss.ShowDialog();
            // The label is rebuilt after the dialog closes, whatever the dialog returned.
            lblAddress.Text = "Local Server: http://" + IPAddress + ":" + Properties.Settings.Default.Port;
        }

        private void errorLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens log.txt with the program the shell associates with .txt files.
            System.Diagnostics.Process.Start(AppPath + "log.txt");
        }
        #endregion
        
        /// <summary>
        /// Sets _Closing first, so the later RemoveCamera calls only stop and deactivate tiles,
        /// leaving the panel and the saved table untouched. Each tile's row values are copied into
        /// the settings row with the same CameraID before saving. Restoring the screen saver has
        /// its own try, so it still runs if saving or stopping fails.
        /// </summary>
        private void Exit()
        {

            this.notifyIcon1.BalloonTipText = "CameraNetwork Server is shutting down.\nPlease wait...";
            this.notifyIcon1.ShowBalloonTip(3000);
            // Must be true before the removal loop below. Otherwise RemoveCamera would take
            // controls out of pnlCameras.Controls while it is being enumerated and delete rows
            // that were just saved.
            _Closing = true;            
            try
            {
                foreach (Control ctrl in pnlCameras.Controls)
                {                    
                    if (ctrl.GetType() == typeof(CameraWindow))
                    {
                        CameraWindow CameraControl = (CameraWindow)ctrl;
                        DataRow drConfigRow = Properties.Settings.Default.Cameras.Rows.Find(CameraControl.CameraConfig.CameraID);
                        // A reset after load errors has emptied the table, and its tiles have no
                        // row to update.
                        if (drConfigRow != null)
                        {
                            // Copies every column value from the tile's row into the stored row,
                            // matched by CameraID through the primary key.
                            drConfigRow.ItemArray = CameraControl.CameraRow.ItemArray;
                            drConfigRow.AcceptChanges();
                        }
                    }
                }
                
                Properties.Settings.Default.Cameras.AcceptChanges();
                // Persists the camera table and all other settings, including NextCameraID and
                // IPAddress.
                Properties.Settings.Default.Save();
                
                foreach (Control ctrl in pnlCameras.Controls)
                {
                    if (ctrl.GetType() == typeof(CameraWindow))
                    {
                        CameraWindow CameraControl = (CameraWindow)ctrl;
                        // With _Closing set, this stops the tile's timer and deactivates it
                        // without touching the panel or the table.
                        RemoveCamera(CameraControl);
                    }
                }
                HTTPServer.StopServer();
                Application.DoEvents();

            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("Exit Error: " + ex.Message);
                // Written only if _logging is true; otherwise the exception goes only to the debug
                // output.
                LogExceptionToFile(ex);
            }
            try
            {
                // Puts back the value saved in Load.
                regkeyScreenSaver.SetValue("ScreenSaveActive", origScreenSaveSetting);
                regkeyScreenSaver.Close();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("Exit Error:" + ex.Message);
            }
            // The tray icon goes before the form disposes of it: Mono's NotifyIcon, disposed while
            // shown after a balloon tip, is removed again by its finalizer, which fails at exit.
            this.notifyIcon1.Visible = false;
        }

        #region utility functions
        
        /// <summary>
        /// Always stops the tile's timer and deactivates it. Outside shutdown it also removes the
        /// tile from the panel, deletes the first row with the same CameraID, and disposes the
        /// tile.
        /// </summary>
        void RemoveCamera(CameraWindow CameraControl)
        {
            CameraControl._tmrCamera.Stop();
            CameraControl.CameraConfig.Active = false;
            CameraControl.Settings_Changed();
            if (!_Closing)
            {
                pnlCameras.Controls.Remove(CameraControl);

                for (int i = 0; i < Properties.Settings.Default.Cameras.Rows.Count; i++)
                {
                    if (Convert.ToInt32(Properties.Settings.Default.Cameras.Rows[i]["CameraID"]) == CameraControl.CameraConfig.CameraID)
                    {
                        // Delete only marks the row. AcceptChanges then removes it for good, so
                        // later scans that read CameraID from every row never meet a deleted row,
                        // whose fields would throw when read.
                        Properties.Settings.Default.Cameras.Rows[i].Delete();
                        Properties.Settings.Default.Cameras.AcceptChanges();                        
                        break;
                    }
                }                
                CameraControl.Dispose();
            }
        }

        
        /// <summary>
        /// Appends a marked block to log.txt with a timestamp made of the long date followed
        /// directly by the long time, with no separator. Does nothing while _logging is false, and
        /// discards any failure to write.
        /// </summary>
        internal static void LogExceptionToFile(Exception ex)
        {
            if (!_logging)
                return;
            try
            {
                StreamWriter sw = new StreamWriter(AppPath + "log.txt", true);
                sw.WriteLine("EXCEPTION-----------------------------------------");
                sw.WriteLine(DateTime.Now.ToLongDateString() + DateTime.Now.ToLongTimeString());
                // Concatenation calls ToString on each part, so InnerException adds its full text
                // and Data adds only its type name.
                sw.WriteLine(ex.Message + NL
                        + ex.Source + NL
                        + ex.StackTrace + NL
                        + ex.InnerException + NL
                        + ex.Data + NL
                        + ex.HelpLink);                       
                sw.Flush();
                sw.Close();
            }
            catch (Exception)
            {
               // ignore no place to log this to
            }
        }

        /// <summary>
        /// Works like LogExceptionToFile but writes a MESSAGE block with the given text.
        /// </summary>
        internal static void LogMessageToFile(string Message)
        {
            if (!_logging)
                return;
            try
            {
                StreamWriter sw = new StreamWriter(AppPath + "log.txt", true);
                sw.WriteLine("MESSAGE-----------------------------------------");
                sw.WriteLine(DateTime.Now.ToLongDateString() + DateTime.Now.ToLongTimeString());
                sw.WriteLine(Message + NL);                       
                sw.Flush();
                sw.Close();
            }
            catch (Exception)
            {
                // ignore no place to log this to
            }
        }

        #endregion

        #region Toolbar

        
        /// <summary>
        /// Set only by Exit; it switches RemoveCamera into its shutdown behaviour.
        /// </summary>
        bool _Closing = false;
        /// <summary>
        /// False until the Unlock item accepts the password; notifyIcon1_Click checks it to choose
        /// between Unlock and Exit.
        /// </summary>
        bool _unlocked = false;
        /// <summary>
        /// Every way of closing goes through Exit, including the Close calls from Load and from the
        /// tray's Exit item.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        { 
            Exit();
        }             

        /// <summary>
        /// A hidden window asks for the password first when PasswordProtect is set; a cancelled
        /// check leaves it hidden. A visible window is only restored from minimized and focused,
        /// with no password.
        /// </summary>
        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {            
            if (!this.Visible)
            {
                if (Properties.Settings.Default.PasswordProtect)
                {
                    CheckPassword cp = new CheckPassword();
                    cp.ShowDialog();
                    if (cp.DialogResult == DialogResult.OK)
                    {
                        Activate();
                        this.Visible = true;
                        if (WindowState == FormWindowState.Minimized)
                        {
                            Show();
                            WindowState = FormWindowState.Normal;
                        }
                        this.Focus();
                    }
                }
                else
                {
                    Activate();
                    this.Visible = true;
                    if (WindowState == FormWindowState.Minimized)
                    {
                        Show();
                        WindowState = FormWindowState.Normal;
                    }
                    this.Focus();
                }
            }
            else
            {
                if (WindowState == FormWindowState.Minimized)
                {
                    Show();
                    WindowState = FormWindowState.Normal;
                }
                this.Focus();
            }
            
        }

        /// <summary>
        /// While the window is not minimized and PasswordProtect is set, the tray menu offers
        /// Unlock instead of Exit until Unlock is given the password. When minimized, it always
        /// offers Exit.
        /// </summary>
        private void notifyIcon1_Click(object sender, EventArgs e)
        {
            if (WindowState != FormWindowState.Minimized)
            {
                if (Properties.Settings.Default.PasswordProtect && !_unlocked)
                {
                    unlockToolstripMenuItem.Visible = true;
                    exitToolstripMenuItem.Visible = false;
                }
                else
                {
                    unlockToolstripMenuItem.Visible = false;
                    exitToolstripMenuItem.Visible = true;
                }
            }
            else
            {
                unlockToolstripMenuItem.Visible = false;
                exitToolstripMenuItem.Visible = true;
            }
        }

        /// <summary>
        /// Closes the program through FormClosing, so Exit saves the cameras first.
        /// </summary>
        private void exitToolstripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The right password puts Exit back in Unlock's place, and keeps it there.
        /// </summary>
        private void unlockToolstripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog is checked on each Unlock click, and its result alone decides whether
            // _unlocked is set.
            CheckPassword cp = new CheckPassword();
            if (cp.ShowDialog() == DialogResult.OK)
            {
                _unlocked = true;
                unlockToolstripMenuItem.Visible = false;
                exitToolstripMenuItem.Visible = true;
            }
            cp.Dispose();
        }

        #endregion
    }
}
