/*
 * Compares the typed text with the saved Settings password on OK. A match closes the dialog with
 * DialogResult.OK. A mismatch shows a message, empties the box and leaves the dialog open for
 * another try. Cancel closes it with DialogResult.Cancel.
 */
using System;
using System.Windows.Forms;

namespace CameraNetwork
{
    /// <summary>
    /// Asks for the saved password: OK only when the password typed is that one.
    /// </summary>
    public class CheckPassword : Form
    {
        private TextBox txtPassword;
        private Button btnOK;
        private Button btnCancel;

        public CheckPassword()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.txtPassword = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();

            this.Controls.Add(new Label { Text = "Password", Location = new System.Drawing.Point(12, 15), Size = new System.Drawing.Size(70, 20) });
            this.txtPassword.Location = new System.Drawing.Point(90, 12);
            this.txtPassword.Size = new System.Drawing.Size(180, 20);
            this.txtPassword.PasswordChar = '*';
            this.Controls.Add(this.txtPassword);

            this.btnOK.Text = "OK";
            this.btnOK.Location = new System.Drawing.Point(114, 45);
            this.btnOK.Click += new EventHandler(btnOK_Click);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(195, 45);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 80);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Password";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtPassword.Text == Properties.Settings.Default.Password)
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show("The password is not correct.", "Password");
                txtPassword.Clear();
            }
        }
    }
}
