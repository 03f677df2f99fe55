using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Emgu.CV.UI;

namespace FaceRecognition
{
    /// <summary>
    /// The ten image boxes of one person's faces, laid out in a grid of three columns in a group
    /// box. AddImageBox adds a box until there are ten and brings the next one to the front, so
    /// the boxes are reused for the next person; Clear empties them and keeps them, so the
    /// indexer still reaches all ten.
    /// </summary>
    public class BoxArray<TBox> where TBox : PictureBox, new()
    {
        private const int Slots = 10;
        private readonly GroupBox _host;
        private readonly List<TBox> _boxes = new List<TBox>();
        private int _next;

        public BoxArray(GroupBox host)
        {
            _host = host;
        }

        public int Count
        {
            get { return _boxes.Count; }
        }

        public TBox this[int index]
        {
            get { return _boxes[index]; }
        }

        public void AddImageBox()
        {
            if (_boxes.Count < Slots)
            {
                TBox box = new TBox();
                box.Location = new System.Drawing.Point(15 + (_boxes.Count % 3) * 138, 20 + (_boxes.Count / 3) * 110);
                box.Size = new System.Drawing.Size(120, 100);
                box.SizeMode = PictureBoxSizeMode.StretchImage;
                _host.Controls.Add(box);
                _boxes.Add(box);
            }
            _boxes[_next % Slots].BringToFront();
            _next++;
        }

        public void Clear()
        {
            foreach (TBox box in _boxes)
            {
                box.Image = null;
            }
            _next = 0;
        }
    }

    /// <summary>
    /// The captured faces, as Emgu image boxes whose Image is the face image itself.
    /// </summary>
    public class ControlArray : BoxArray<ImageBox>
    {
        public ControlArray(GroupBox host)
            : base(host)
        {
        }
    }

    /// <summary>
    /// The stored faces, as picture boxes.
    /// </summary>
    public class PictureBoxControlArray : BoxArray<PictureBoxControlArray.FaceBox>
    {
        public PictureBoxControlArray(GroupBox host)
            : base(host)
        {
        }

        /// <summary>
        /// A picture box that shows a copy of the image it is given: Mono's libgdiplus leaves a
        /// JPEG decoded straight from a stream undrawn, while its copy draws.
        /// </summary>
        public class FaceBox : PictureBox
        {
            public new Image Image
            {
                get { return base.Image; }
                set { base.Image = value == null ? null : new Bitmap(value); }
            }
        }
    }
}
