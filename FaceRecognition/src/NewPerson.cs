/*
 * Takes MainForm as its owner. On OK it stores the trimmed first name, surname and ID in
 * MainForm's static fields, then closes with DialogResult.OK. Cancel closes without changing them.
 * Blank entries are accepted as empty strings.
 */
using System;
using System.Windows.Forms;

namespace FaceRecognition
{
    /// <summary>
    /// Asks for the new person's first name, surname and ID; OK sets MainForm.FirstName, Surname
    /// and Id, which the save reads.
    /// </summary>
    public class NewPerson : Form
    {
        private TextBox txtFirstName;
        private TextBox txtSurname;
        private TextBox txtId;
        private Button btnOK;
        private Button btnCancel;

        public NewPerson(MainForm owner)
        {
            Owner = owner;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.txtFirstName = new TextBox();
            this.txtSurname = new TextBox();
            this.txtId = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();

            string[] labels = { "First name", "Surname", "ID" };
            TextBox[] fields = { txtFirstName, txtSurname, txtId };
            for (int i = 0; i < labels.Length; i++)
            {
                this.Controls.Add(new Label { Text = labels[i], Location = new System.Drawing.Point(12, 15 + i * 30), Size = new System.Drawing.Size(80, 20) });
                fields[i].Location = new System.Drawing.Point(100, 12 + i * 30);
                fields[i].Size = new System.Drawing.Size(180, 20);
                this.Controls.Add(fields[i]);
            }

            this.btnOK.Text = "OK";
            this.btnOK.Location = new System.Drawing.Point(124, 105);
            this.btnOK.Click += new EventHandler(btnOK_Click);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(205, 105);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(294, 140);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "New Person";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            MainForm.FirstName = txtFirstName.Text.Trim();
            MainForm.Surname = txtSurname.Text.Trim();
            MainForm.Id = txtId.Text.Trim();
            DialogResult = DialogResult.OK;
        }
    }
}
