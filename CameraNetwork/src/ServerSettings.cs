/*
 * Loads the current settings into the fields when the form loads. OK saves all of them together,
 * clears MainForm.IPAddress, and restarts the HTTP server only when the port differs from the
 * saved one.
 */
using System;
using System.Windows.Forms;

namespace CameraNetwork
{
    /// <summary>
    /// Edits and saves the frame server's port and address, and the password that guards the
    /// hidden window. A new port restarts the server on it.
    /// </summary>
    public class ServerSettings : Form
    {
        private NumericUpDown numPort;
        private TextBox txtIPAddress;
        private CheckBox chkPasswordProtect;
        private TextBox txtPassword;
        private Button btnOK;
        private Button btnCancel;

        public ServerSettings()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.numPort = new NumericUpDown();
            this.txtIPAddress = new TextBox();
            this.chkPasswordProtect = new CheckBox();
            this.txtPassword = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();

            string[] labels = { "Port", "IP address (blank: the first)", "", "Password" };
            Control[] fields = { numPort, txtIPAddress, chkPasswordProtect, txtPassword };
            for (int i = 0; i < labels.Length; i++)
            {
                this.Controls.Add(new Label { Text = labels[i], Location = new System.Drawing.Point(12, 15 + i * 30), Size = new System.Drawing.Size(160, 20) });
                fields[i].Location = new System.Drawing.Point(180, 12 + i * 30);
                fields[i].Size = new System.Drawing.Size(180, 20);
                this.Controls.Add(fields[i]);
            }
            this.numPort.Minimum = 1;
            this.numPort.Maximum = 65535;
            this.chkPasswordProtect.Text = "Password protect";
            this.txtPassword.PasswordChar = '*';

            this.btnOK.Text = "OK";
            this.btnOK.Location = new System.Drawing.Point(204, 135);
            this.btnOK.Click += new EventHandler(btnOK_Click);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(285, 135);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(374, 170);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Server Settings";
            this.Load += new EventHandler(ServerSettings_Load);
        }

        private void ServerSettings_Load(object sender, EventArgs e)
        {
            numPort.Value = Properties.Settings.Default.Port;
            txtIPAddress.Text = Properties.Settings.Default.IPAddress;
            chkPasswordProtect.Checked = Properties.Settings.Default.PasswordProtect;
            txtPassword.Text = Properties.Settings.Default.Password;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // This comparison has to run before the next line overwrites the setting; afterwards
            // it would always be false.
            bool newPort = Properties.Settings.Default.Port != (int)numPort.Value;
            Properties.Settings.Default.Port = (int)numPort.Value;
            Properties.Settings.Default.IPAddress = txtIPAddress.Text.Trim();
            Properties.Settings.Default.PasswordProtect = chkPasswordProtect.Checked;
            Properties.Settings.Default.Password = txtPassword.Text;
            Properties.Settings.Default.Save();
            // The address is looked up again from the new setting.
            MainForm.IPAddress = "";
            if (newPort)
            {
                // The server is stopped, given the new port, then started again. If starting
                // throws, its message is shown, but the settings stay saved and the dialog still
                // closes with OK.
                MainForm.HTTPServer.StopServer();
                MainForm.HTTPServer.port = Properties.Settings.Default.Port;
                try
                {
                    MainForm.HTTPServer.StartServer();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error:");
                }
            }
            DialogResult = DialogResult.OK;
        }
    }
}
