// Shared by the replacements in stubs/ (linked into each project that uses it): reads any bitmap's
// pixels, indexed ones included.
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

internal static class ArgbPixels
{
    /// <summary>
    /// The bitmap drawn into 32-bit ARGB: four bytes a pixel (B, G, R, A), rows width * 4 long.
    /// </summary>
    public static byte[] Read(Bitmap image)
    {
        int w = image.Width, h = image.Height;
        byte[] pixels = new byte[w * h * 4];
        using (Bitmap argb = new Bitmap(w, h, PixelFormat.Format32bppArgb))
        {
            using (Graphics g = Graphics.FromImage(argb))
            {
                g.DrawImage(image, new Rectangle(0, 0, w, h));
            }
            BitmapData bits = argb.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            for (int y = 0; y < h; y++)
            {
                Marshal.Copy(bits.Scan0 + y * bits.Stride, pixels, y * w * 4, w * 4);
            }
            argb.UnlockBits(bits);
        }
        return pixels;
    }
}
