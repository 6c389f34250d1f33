// Stand-in for OpenCvSharp.Extensions.BitmapConverter (package not served): hands the work to
// OpenCvSharp, which encodes the Mat as PNG, and loads that as a System.Drawing Bitmap.
using System;
using System.Drawing;
using System.IO;

namespace OpenCvSharp.Extensions
{
    public static class BitmapConverter
    {
        public static Bitmap ToBitmap(Mat src)
        {
            if (src == null || src.Empty())
            {
                throw new ArgumentException("The Mat holds no image.", nameof(src));
            }
            Cv2.ImEncode(".png", src, out byte[] png);
            using (MemoryStream stream = new MemoryStream(png))
            using (Bitmap decoded = new Bitmap(stream))
            {
                return new Bitmap(decoded);
            }
        }
    }
}
