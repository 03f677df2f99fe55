/*
 * Fills the fields from CameraControl.CameraRow when the form loads, so CameraControl must be set
 * before the dialog is shown. Choosing a source switches which fields are enabled. OK checks that
 * the chosen source is complete, writes every field back into that same row and closes with
 * DialogResult.OK, while Cancel closes without touching the row.
 */
using System;
using System.Windows.Forms;
using AForge.Video.DirectShow;

namespace CameraNetwork
{
    /// <summary>
    /// Edits the camera row of CameraControl: the source (a JPEG snapshot URL, with its login,
    /// password and the interval between fetches, or a local device), and the tile's size. The row
    /// changes only on OK, and only when the source is complete.
    /// </summary>
    public class AddCamera : Form
    {
        /// <summary>
        /// The size strings go into the row exactly as written here, and Load finds the row's size
        /// by exact match against them.
        /// </summary>
        private static readonly string[] Sizes = { "160 x 120", "320 x 240", "640 x 480" };

        private ComboBox cmbSource;
        private TextBox txtURL;
        private ComboBox cmbDevice;
        private TextBox txtLogin;
        private TextBox txtPassword;
        private NumericUpDown numFrameInterval;
        private ComboBox cmbSize;
        private Button btnOK;
        private Button btnCancel;

        public AddCamera()
        {
            InitializeComponent();
        }

        public CameraWindow CameraControl { get; set; }

        private void InitializeComponent()
        {
            this.cmbSource = new ComboBox();
            this.txtURL = new TextBox();
            this.cmbDevice = new ComboBox();
            this.txtLogin = new TextBox();
            this.txtPassword = new TextBox();
            this.numFrameInterval = new NumericUpDown();
            this.cmbSize = new ComboBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();

            string[] labels = { "Source", "JPEG URL", "Device", "Login", "Password", "Frame interval (ms)", "Size" };
            Control[] fields = { cmbSource, txtURL, cmbDevice, txtLogin, txtPassword, numFrameInterval, cmbSize };
            for (int i = 0; i < labels.Length; i++)
            {
                this.Controls.Add(new Label { Text = labels[i], Location = new System.Drawing.Point(12, 15 + i * 30), Size = new System.Drawing.Size(120, 20) });
                fields[i].Location = new System.Drawing.Point(140, 12 + i * 30);
                fields[i].Size = new System.Drawing.Size(260, 20);
                this.Controls.Add(fields[i]);
            }
            this.cmbSource.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSource.Items.AddRange(new object[] { "JPEG snapshot URL", "Local video device" });
            this.cmbSource.SelectedIndexChanged += new EventHandler(cmbSource_SelectedIndexChanged);
            this.cmbDevice.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (FilterInfo filter in MainForm.filters)
            {
                this.cmbDevice.Items.Add(filter.Name);
            }
            this.txtPassword.PasswordChar = '*';
            this.numFrameInterval.Maximum = 60000;
            this.cmbSize.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSize.Items.AddRange(Sizes);

            this.btnOK.Text = "OK";
            this.btnOK.Location = new System.Drawing.Point(244, 230);
            this.btnOK.Click += new EventHandler(btnOK_Click);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(325, 230);
            this.btnCancel.Click += new EventHandler(btnCancel_Click);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(414, 265);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Camera";
            this.Load += new EventHandler(AddCamera_Load);
        }

        private void AddCamera_Load(object sender, EventArgs e)
        {
            System.Data.DataRow row = CameraControl.CameraRow;
            int source = Convert.ToInt32(row["SourceIndex"]);
            string sourceString = Convert.ToString(row["VideoSourceString"]);
            // Any source index other than 0 is shown as a local device. Moving the index off its
            // initial -1 raises SelectedIndexChanged, which enables the fields for that source.
            cmbSource.SelectedIndex = source == 0 ? 0 : 1;
            if (source == 0)
            {
                txtURL.Text = sourceString;
            }
            // The device is found by its moniker. If no device matches, cmbDevice stays
            // unselected, and OK then refuses the device source.
            for (int i = 0; i < MainForm.filters.Count; i++)
            {
                if (MainForm.filters[i].MonikerString == sourceString)
                {
                    cmbDevice.SelectedIndex = i;
                }
            }
            txtLogin.Text = Convert.ToString(row["CameraLogin"]);
            txtPassword.Text = Convert.ToString(row["CameraPassword"]);
            // The stored value is clamped to the control's range: 90000 shows as 60000, and a
            // negative value shows as 0.
            numFrameInterval.Value = Math.Max(0, Math.Min(60000, Convert.ToInt32(row["FrameInterval"])));
            // An unknown size gives IndexOf -1, which Max turns into 0, the "160 x 120" entry.
            cmbSize.SelectedIndex = Math.Max(0, Array.IndexOf(Sizes, Convert.ToString(row["Size"])));
        }

        private void cmbSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool url = cmbSource.SelectedIndex == 0;
            txtURL.Enabled = url;
            txtLogin.Enabled = url;
            txtPassword.Enabled = url;
            numFrameInterval.Enabled = url;
            cmbDevice.Enabled = !url;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            bool url = cmbSource.SelectedIndex == 0;
            if (url && txtURL.Text.Trim() == "")
            {
                MessageBox.Show("Please enter the camera's JPEG URL.", "Camera");
                return;
            }
            if (!url && cmbDevice.SelectedIndex < 0)
            {
                MessageBox.Show("Please choose a video device.", "Camera");
                return;
            }
            System.Data.DataRow row = CameraControl.CameraRow;
            // Device sources are stored as index 3, which CameraWindow treats like any nonzero
            // index, as a local device. Login and password are written even for a device.
            row["SourceIndex"] = url ? 0 : 3;
            row["VideoSourceString"] = url ? txtURL.Text.Trim() : MainForm.filters[cmbDevice.SelectedIndex].MonikerString;
            row["CameraLogin"] = txtLogin.Text;
            row["CameraPassword"] = txtPassword.Text;
            row["FrameInterval"] = (int)numFrameInterval.Value;
            row["Size"] = cmbSize.SelectedItem;
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
