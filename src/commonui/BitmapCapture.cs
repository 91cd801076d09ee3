/*
 * Cuts a bitmap into y rows by x columns of equally sized tile copies, indexed by row then column.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SmartCastStudio.velvilix.commonui
{
    public class BitmapCapture
    {

        public static Bitmap[,] Capture(Bitmap original, int x, int y)
        {

            Bitmap[,] bitmaps = new Bitmap[y, x];
            // Integer division drops leftovers: 100 pixels split with x = 3 gives 33-pixel tiles,
            // ignoring the last pixel column.
            int width = original.Width / x;
            int height = original.Height / y;
            //分别将每#B下来的Bitmap存到Bitmaps数组里面。
            original.SetResolution(96.0f, 96.0f);
            for (int i = 0; i < y; i++)
            {
                for (int j = 0; j < x; j++)
                {
                    Rectangle rectangle = new Rectangle(j * width, i * height, width, height);
                    // Each tile is a separate clone keeping the source pixel format.
                    bitmaps[i, j] = original.Clone(rectangle, original.PixelFormat);
                }

            }
            return bitmaps;
        }
    }
}
