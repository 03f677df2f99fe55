/*
 * Runs the Windows Forms app as a single instance: a named system mutex detects a running copy and
 * exits early. Otherwise it tries to add the executable to the firewall's allowed applications
 * when the firewall is on, then shows the main form. Any exception escaping startup or the message
 * loop is shown in message boxes.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace CameraNetwork
{
    static class Program
    {

        /// <summary>
        /// Kept in a static field so the mutex stays referenced while the message loop runs.
        /// </summary>
        public static Mutex mutex;
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);


            try
            {
                bool runOne;
                // runOne is false when another process already owns this mutex name, so this copy
                // stops.
                mutex = new Mutex(false, "CameraNetwork Server", out runOne);//申请互斥
                if (!runOne)
                {
                    MessageBox.Show("CameraNetwork Server is already running. Please close it before opening up another instance.", "Note:");//提示已经有一个程序在运行
                    Application.Exit();//关闭程序
                    return;
                }


                // Firewall setup is best effort: any exception is swallowed and startup continues.
                try
                {
                    Moah.WinXPSP2FireWall myFirewall = new Moah.WinXPSP2FireWall();
                    myFirewall.Initialize();
                    bool firewall = false;
                    myFirewall.IsWindowsFirewallOn(ref firewall);
                    if (firewall)
                    {
                        // The executable's own path, whatever folder the program was started from.
                        string CurrentUrl = Application.ExecutablePath;
                        myFirewall.AddApplication(CurrentUrl, "CameraNetwork");
                    }
                }
                catch (Exception)
                {

                }


                MainForm frm = new MainForm();
                if (args.Length > 0)
                {
                    // Passing "S" as the first argument starts the window minimized.
                    if (args[0] == "S")
                    {
                        frm.WindowState = FormWindowState.Minimized;
                    }
                }
                Application.Run(frm);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Program Error:");
                // One message box per inner exception, so two nested levels give three boxes in
                // total.
                while (e.InnerException != null)
                {
                    MessageBox.Show(e.InnerException.Message, "Error:");
                    e = e.InnerException;
                }

            }
        }
    }
}
