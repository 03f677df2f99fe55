namespace FaceRecognitionPCA
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.imageBoxTestSelected = new Emgu.CV.UI.ImageBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnTestingImagesSlection = new System.Windows.Forms.Button();
            this.splitContainerBottom = new System.Windows.Forms.SplitContainer();
            this.splitContainerHalfBottom = new System.Windows.Forms.SplitContainer();
            this.lstViewTestImages = new System.Windows.Forms.ListView();
            this.PredictionSectionPanel = new System.Windows.Forms.GroupBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.lstViewTrainImages = new System.Windows.Forms.ListView();
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.imageBoxTrainSelectedFace = new Emgu.CV.UI.ImageBox();
            this.btnTrainingImagesSelection = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lblTrainingEnd = new System.Windows.Forms.Label();
            this.btnTrainingStart = new System.Windows.Forms.Button();
            this.folderBrowserTrainingImages = new System.Windows.Forms.FolderBrowserDialog();
            this.folderBrowserTestingImages = new System.Windows.Forms.FolderBrowserDialog();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageBoxTestSelected)).BeginInit();
            this.splitContainerBottom.Panel1.SuspendLayout();
            this.splitContainerBottom.SuspendLayout();
            this.splitContainerHalfBottom.Panel1.SuspendLayout();
            this.splitContainerHalfBottom.Panel2.SuspendLayout();
            this.splitContainerHalfBottom.SuspendLayout();
            this.PredictionSectionPanel.SuspendLayout();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageBoxTrainSelectedFace)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.OldLace;
            this.groupBox2.Controls.Add(this.imageBoxTestSelected);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.btnTestingImagesSlection);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(212, 330);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Recognition Section";
            // 
            // imageBoxTestSelected
            // 
            this.imageBoxTestSelected.BackColor = System.Drawing.Color.Ivory;
            this.imageBoxTestSelected.Cursor = System.Windows.Forms.Cursors.Cross;
            this.imageBoxTestSelected.Location = new System.Drawing.Point(43, 154);
            this.imageBoxTestSelected.Name = "imageBoxTestSelected";
            this.imageBoxTestSelected.Size = new System.Drawing.Size(130, 130);
            this.imageBoxTestSelected.TabIndex = 5;
            this.imageBoxTestSelected.TabStop = false;
            this.imageBoxTestSelected.Click += new System.EventHandler(this.imageBoxTestSelected_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label2.ForeColor = System.Drawing.Color.DarkRed;
            this.label2.Location = new System.Drawing.Point(40, 105);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(129, 15);
            this.label2.TabIndex = 4;
            this.label2.Text = "Test Face Selected";
            // 
            // btnTestingImagesSlection
            // 
            this.btnTestingImagesSlection.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnTestingImagesSlection.ForeColor = System.Drawing.Color.Maroon;
            this.btnTestingImagesSlection.Location = new System.Drawing.Point(39, 38);
            this.btnTestingImagesSlection.Name = "btnTestingImagesSlection";
            this.btnTestingImagesSlection.Size = new System.Drawing.Size(130, 48);
            this.btnTestingImagesSlection.TabIndex = 4;
            this.btnTestingImagesSlection.Text = "Select  testing images folder";
            this.btnTestingImagesSlection.UseVisualStyleBackColor = true;
            this.btnTestingImagesSlection.Click += new System.EventHandler(this.btnTestingImagesSlection_Click);
            // 
            // splitContainerBottom
            // 
            this.splitContainerBottom.BackColor = System.Drawing.SystemColors.Menu;
            this.splitContainerBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainerBottom.Location = new System.Drawing.Point(0, 299);
            this.splitContainerBottom.Name = "splitContainerBottom";
            // 
            // splitContainerBottom.Panel1
            // 
            this.splitContainerBottom.Panel1.Controls.Add(this.groupBox2);
            this.splitContainerBottom.Size = new System.Drawing.Size(753, 332);
            this.splitContainerBottom.SplitterDistance = 214;
            this.splitContainerBottom.TabIndex = 7;
            // 
            // splitContainerHalfBottom
            // 
            this.splitContainerHalfBottom.Location = new System.Drawing.Point(222, 299);
            this.splitContainerHalfBottom.Name = "splitContainerHalfBottom";
            // 
            // splitContainerHalfBottom.Panel1
            // 
            this.splitContainerHalfBottom.Panel1.Controls.Add(this.lstViewTestImages);
            // 
            // splitContainerHalfBottom.Panel2
            // 
            this.splitContainerHalfBottom.Panel2.Controls.Add(this.PredictionSectionPanel);
            this.splitContainerHalfBottom.Size = new System.Drawing.Size(533, 302);
            this.splitContainerHalfBottom.SplitterDistance = 376;
            this.splitContainerHalfBottom.TabIndex = 0;
            // 
            // lstViewTestImages
            // 
            this.lstViewTestImages.BackColor = System.Drawing.Color.OldLace;
            this.lstViewTestImages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstViewTestImages.Location = new System.Drawing.Point(0, 0);
            this.lstViewTestImages.MultiSelect = false;
            this.lstViewTestImages.Name = "lstViewTestImages";
            this.lstViewTestImages.Size = new System.Drawing.Size(376, 302);
            this.lstViewTestImages.TabIndex = 2;
            this.lstViewTestImages.UseCompatibleStateImageBehavior = false;
            this.lstViewTestImages.View = System.Windows.Forms.View.List;
            this.lstViewTestImages.SelectedIndexChanged += new System.EventHandler(this.lstViewTestImages_SelectedIndexChanged);
            // 
            // PredictionSectionPanel
            // 
            this.PredictionSectionPanel.BackColor = System.Drawing.Color.Linen;
            this.PredictionSectionPanel.Controls.Add(this.textBox1);
            this.PredictionSectionPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PredictionSectionPanel.Location = new System.Drawing.Point(0, 0);
            this.PredictionSectionPanel.Name = "PredictionSectionPanel";
            this.PredictionSectionPanel.Size = new System.Drawing.Size(153, 302);
            this.PredictionSectionPanel.TabIndex = 0;
            this.PredictionSectionPanel.TabStop = false;
            this.PredictionSectionPanel.Text = "Prediction Section";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(20, 57);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(100, 20);
            this.textBox1.TabIndex = 0;
            // 
            // lstViewTrainImages
            // 
            this.lstViewTrainImages.BackColor = System.Drawing.Color.PapayaWhip;
            this.lstViewTrainImages.Dock = System.Windows.Forms.DockStyle.Left;
            this.lstViewTrainImages.ForeColor = System.Drawing.SystemColors.Desktop;
            this.lstViewTrainImages.Location = new System.Drawing.Point(0, 0);
            this.lstViewTrainImages.MultiSelect = false;
            this.lstViewTrainImages.Name = "lstViewTrainImages";
            this.lstViewTrainImages.Size = new System.Drawing.Size(376, 280);
            this.lstViewTrainImages.TabIndex = 1;
            this.lstViewTrainImages.UseCompatibleStateImageBehavior = false;
            this.lstViewTrainImages.View = System.Windows.Forms.View.List;
            this.lstViewTrainImages.SelectedIndexChanged += new System.EventHandler(this.lstViewTrainImages_SelectedIndexChanged);
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitContainerMain.Location = new System.Drawing.Point(0, 0);
            this.splitContainerMain.Name = "splitContainerMain";
            // 
            // splitContainerMain.Panel1
            // 
            this.splitContainerMain.Panel1.Controls.Add(this.groupBox1);
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.BackColor = System.Drawing.Color.PapayaWhip;
            this.splitContainerMain.Panel2.Controls.Add(this.lblTrainingEnd);
            this.splitContainerMain.Panel2.Controls.Add(this.btnTrainingStart);
            this.splitContainerMain.Panel2.Controls.Add(this.lstViewTrainImages);
            this.splitContainerMain.Size = new System.Drawing.Size(753, 282);
            this.splitContainerMain.SplitterDistance = 214;
            this.splitContainerMain.TabIndex = 6;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.PapayaWhip;
            this.groupBox1.Controls.Add(this.imageBoxTrainSelectedFace);
            this.groupBox1.Controls.Add(this.btnTrainingImagesSelection);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(212, 280);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Training  Section";
            // 
            // imageBoxTrainSelectedFace
            // 
            this.imageBoxTrainSelectedFace.BackColor = System.Drawing.Color.Ivory;
            this.imageBoxTrainSelectedFace.Cursor = System.Windows.Forms.Cursors.Cross;
            this.imageBoxTrainSelectedFace.Location = new System.Drawing.Point(43, 132);
            this.imageBoxTrainSelectedFace.Name = "imageBoxTrainSelectedFace";
            this.imageBoxTrainSelectedFace.Size = new System.Drawing.Size(130, 134);
            this.imageBoxTrainSelectedFace.TabIndex = 4;
            this.imageBoxTrainSelectedFace.TabStop = false;
            // 
            // btnTrainingImagesSelection
            // 
            this.btnTrainingImagesSelection.BackColor = System.Drawing.Color.PapayaWhip;
            this.btnTrainingImagesSelection.Font = new System.Drawing.Font("Wide Latin", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTrainingImagesSelection.ForeColor = System.Drawing.SystemColors.Desktop;
            this.btnTrainingImagesSelection.Location = new System.Drawing.Point(39, 23);
            this.btnTrainingImagesSelection.Name = "btnTrainingImagesSelection";
            this.btnTrainingImagesSelection.Size = new System.Drawing.Size(130, 77);
            this.btnTrainingImagesSelection.TabIndex = 0;
            this.btnTrainingImagesSelection.Text = "Select training images folder";
            this.btnTrainingImagesSelection.UseVisualStyleBackColor = false;
            this.btnTrainingImagesSelection.Click += new System.EventHandler(this.btnTrainingImagesSelection_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label1.Location = new System.Drawing.Point(50, 103);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(109, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "Selected Face";
            // 
            // lblTrainingEnd
            // 
            this.lblTrainingEnd.AutoSize = true;
            this.lblTrainingEnd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblTrainingEnd.ForeColor = System.Drawing.Color.OrangeRed;
            this.lblTrainingEnd.Location = new System.Drawing.Point(393, 132);
            this.lblTrainingEnd.Name = "lblTrainingEnd";
            this.lblTrainingEnd.Size = new System.Drawing.Size(119, 15);
            this.lblTrainingEnd.TabIndex = 6;
            this.lblTrainingEnd.Text = "Training finished!";
            // 
            // btnTrainingStart
            // 
            this.btnTrainingStart.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnTrainingStart.ForeColor = System.Drawing.Color.Maroon;
            this.btnTrainingStart.Location = new System.Drawing.Point(392, 11);
            this.btnTrainingStart.Name = "btnTrainingStart";
            this.btnTrainingStart.Size = new System.Drawing.Size(130, 79);
            this.btnTrainingStart.TabIndex = 5;
            this.btnTrainingStart.Text = "StartTraining";
            this.btnTrainingStart.UseVisualStyleBackColor = true;
            this.btnTrainingStart.Click += new System.EventHandler(this.btnTrainingStart_Click);
            // 
            // folderBrowserTrainingImages
            // 
            this.folderBrowserTrainingImages.Description = "Select a folder where there are the faces image to be recognized";
            this.folderBrowserTrainingImages.RootFolder = System.Environment.SpecialFolder.MyComputer;
            this.folderBrowserTrainingImages.HelpRequest += new System.EventHandler(this.folderBrowserTrainingImages_HelpRequest);
            // 
            // folderBrowserTestingImages
            // 
            this.folderBrowserTestingImages.Description = "Select a folder where there are the faces image to be recognized";
            this.folderBrowserTestingImages.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(753, 596);
            this.Controls.Add(this.splitContainerHalfBottom);
            this.Controls.Add(this.splitContainerBottom);
            this.Controls.Add(this.splitContainerMain);
            this.Name = "MainForm";
            this.Text = "Face Recognition Software";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageBoxTestSelected)).EndInit();
            this.splitContainerBottom.Panel1.ResumeLayout(false);
            this.splitContainerBottom.ResumeLayout(false);
            this.splitContainerHalfBottom.Panel1.ResumeLayout(false);
            this.splitContainerHalfBottom.Panel2.ResumeLayout(false);
            this.splitContainerHalfBottom.ResumeLayout(false);
            this.PredictionSectionPanel.ResumeLayout(false);
            this.PredictionSectionPanel.PerformLayout();
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            this.splitContainerMain.Panel2.PerformLayout();
            this.splitContainerMain.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageBoxTrainSelectedFace)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnTestingImagesSlection;
        private System.Windows.Forms.SplitContainer splitContainerBottom;
        private System.Windows.Forms.SplitContainer splitContainerHalfBottom;
        private System.Windows.Forms.ListView lstViewTestImages;
        private System.Windows.Forms.GroupBox PredictionSectionPanel;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.ListView lstViewTrainImages;
        private System.Windows.Forms.SplitContainer splitContainerMain;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnTrainingImagesSelection;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserTrainingImages;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserTestingImages;
        private System.Windows.Forms.Button btnTrainingStart;
        private System.Windows.Forms.Label lblTrainingEnd;
        private Emgu.CV.UI.ImageBox imageBoxTestSelected;
        private Emgu.CV.UI.ImageBox imageBoxTrainSelectedFace;
    }
}
