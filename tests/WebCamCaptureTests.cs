/*
 * Drives the WebcamCapture form: it finds the form's only button and image box, clicks to start,
 * and pushes one frame through ProcessCapture by hand instead of waiting for a timer or event. It
 * then reads pixels on the line and circle drawn over the frame and clicks again to stop. The
 * using block disposes the form afterward.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Emgu.CV;
using Emgu.CV.Structure;
using Emgu.CV.UI;
using WebCamCapture;
using Xunit;

namespace Tests
{
    public class WebCamCaptureTests
    {
        [Fact]
        public void TheButtonStartsFramesWithTheOverlayAndStopsThem()
        {
            using (WebcamCapture form = new WebcamCapture())
            {
                // Single throws if the form has other than exactly one button or one image box,
                // which would fail the test early.
                Button button = form.Controls.OfType<Button>().Single();
                ImageBox box = form.Controls.OfType<ImageBox>().Single();
                form.Show();

                button.PerformClick();
                Assert.Equal("Stop", button.Text);
                // The sender is not needed here, so null stands in for it.
                form.ProcessCapture(null, EventArgs.Empty);

                Image<Bgr, byte> frame = (Image<Bgr, byte>)box.Image;
                // The line from (25, 45) to (300, 90) passes y = 65.5 at x = 150.
                Assert.Equal(new double[] { 200, 120, 100 }, frame[65, 150].Values);
                // The circle of radius 150 round (150, 250) passes through (150, 100).
                Assert.Equal(new double[] { 255, 75, 255 }, frame[100, 150].Values);

                // A second click toggles the button back to Start.
                button.PerformClick();
                Assert.Equal("Start", button.Text);
            }
        }
    }
}
