// Part of the Emgu CV replacement (see Image.cs): the enum members the project names, with
// OpenCV's values.
namespace Emgu.CV.CvEnum
{
    public enum CV_ELEMENT_SHAPE
    {
        CV_SHAPE_RECT = 0
    }

    public enum IPL_DEPTH
    {
        IPL_DEPTH_8U = 8
    }

    public enum SMOOTH_TYPE
    {
        CV_GAUSSIAN = 2
    }

    public enum CV_MORPH_OP
    {
        CV_MOP_TOPHAT = 5
    }

    public enum THRESH
    {
        CV_THRESH_OTSU = 8
    }

    public enum INTER
    {
        CV_INTER_NN = 0,
        CV_INTER_LINEAR = 1
    }

    public enum CAP_PROP
    {
        CV_CAP_PROP_FRAME_WIDTH = 3,
        CV_CAP_PROP_FRAME_HEIGHT = 4,
        CV_CAP_PROP_FPS = 5
    }
}
