/*
 * A Windows Forms window that shows live camera frames. The first button click opens the default
 * camera, and each click then attaches or detaches ProcessCapture on Application.Idle. On each
 * idle pass, ProcessCapture grabs a frame, draws a fixed line and circle on it, and shows it in
 * the image box. Dispose detaches the handler and releases the camera.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using Emgu.CV;
using Emgu.CV.Structure;
using Emgu.CV.UI;


namespace WebCamCapture
{
    public class WebcamCapture : Form
    {
        /// <summary>
        /// Created on the first successful click and kept for the form's lifetime; it stays null if
        /// opening fails.
        /// </summary>
        private Capture _camCapture;
        /// <summary>
        /// True while ProcessCapture is attached to Application.Idle.
        /// </summary>
        private bool captureInProgress;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // A form closed while capturing stops taking frames and lets the camera go.
            if (disposing)
            {
                Application.Idle -= new EventHandler(this.ProcessCapture);
                if (_camCapture != null)
                    _camCapture.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.captureButton = new System.Windows.Forms.Button();
            this.imageCaptureBox = new Emgu.CV.UI.ImageBox();
            ((System.ComponentModel.ISupportInitialize)(this.imageCaptureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // captureButton
            // 
            this.captureButton.Location = new System.Drawing.Point(28, 12);
            this.captureButton.Name = "captureButton";
            this.captureButton.Size = new System.Drawing.Size(146, 23);
            this.captureButton.TabIndex = 0;
            this.captureButton.Text = "Webcam Capture";
            this.captureButton.UseVisualStyleBackColor = true;
            this.captureButton.Click += new System.EventHandler(this.captureButton_Click);
            // 
            // imageCaptureBox
            // 
            this.imageCaptureBox.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.imageCaptureBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.imageCaptureBox.Location = new System.Drawing.Point(0, 82);
            this.imageCaptureBox.Name = "imageCaptureBox";
            this.imageCaptureBox.Size = new System.Drawing.Size(541, 431);
            this.imageCaptureBox.TabIndex = 2;
            this.imageCaptureBox.TabStop = false;
            // 
            // WebcamCapture
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(541, 513);
            this.Controls.Add(this.imageCaptureBox);
            this.Controls.Add(this.captureButton);
            this.Name = "WebcamCapture";
            this.Text = "Webcam Capture";
            this.Load += new System.EventHandler(this.WebcamCapture_Load);
            ((System.ComponentModel.ISupportInitialize)(this.imageCaptureBox)).EndInit();
            this.ResumeLayout(false);

        }

        private Emgu.CV.UI.ImageBox captureImageBox;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button captureButton;
        private ImageBox imageCaptureBox;

        public WebcamCapture()
        {
            InitializeComponent();
        }


        private void WebcamCapture_Load(object sender, EventArgs e)
        {
        }

        private void captureButton_Click(object sender, EventArgs e)
        {
            if (_camCapture == null)
            {
                try
                {
                    _camCapture = new Capture();
                }
                catch (NullReferenceException excpt)
                {
                    MessageBox.Show(excpt.Message);
                }
            }
            // If opening failed, the click does nothing more, and the next click tries again.
            if (_camCapture != null)
            {
                if (captureInProgress)
                {  //stop the capture
                    captureButton.Text = "Start";
                    // Removing a delegate for the same method and target detaches the handler that
                    // was added at start.
                    Application.Idle -= new EventHandler(this.ProcessCapture);
                }
                else
                {
                    //start the capture
                    captureButton.Text = "Stop";
                    Application.Idle += new EventHandler(this.ProcessCapture);
                }

                captureInProgress = !captureInProgress;
            }
        }

        public void ProcessCapture(object sender, System.EventArgs arg)
        {
            Image<Bgr, byte> camImage = _camCapture.QueryFrame();
            // A camera that is not ready yet gives no frame; the next idle pass asks again.
            if (camImage == null)
                return;

            // Shapes use fixed pixel coordinates, and Bgr takes blue, green and red in that order.
            camImage.Draw(new LineSegment2DF(new PointF(25, 45), new PointF(300, 90)), new Bgr(200, 120, 100), 2);
            camImage.Draw(new CircleF(new PointF(150, 250), 150), new Bgr(255, 75, 255), 1);
            imageCaptureBox.Image = camImage;
        }
    }
}
