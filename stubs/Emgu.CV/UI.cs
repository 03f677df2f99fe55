// Part of the Emgu CV replacement (see Image.cs): the Windows Forms controls that show images.
using System.Windows.Forms;

namespace Emgu.CV.UI
{
    /// <summary>
    /// A PictureBox whose Image is the image it was given, shown through that image's Bitmap.
    /// </summary>
    public class ImageBox : PictureBox
    {
        private IImage _image;

        public new IImage Image
        {
            get { return _image; }
            set
            {
                _image = value;
                base.Image = value == null ? null : value.Bitmap;
            }
        }
    }

    /// <summary>
    /// A window showing one image at its own size.
    /// </summary>
    public class ImageViewer : Form
    {
        private readonly ImageBox _box = new ImageBox();

        public ImageViewer()
        {
            _box.Dock = DockStyle.Fill;
            _box.SizeMode = PictureBoxSizeMode.Zoom;
            Controls.Add(_box);
            Text = "Image Viewer";
        }

        public IImage Image
        {
            get { return _box.Image; }
            set
            {
                _box.Image = value;
                if (value != null)
                {
                    ClientSize = value.Bitmap.Size;
                }
            }
        }
    }
}
