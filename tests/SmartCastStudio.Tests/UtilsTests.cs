/*
 * Checks that BitmapCapture.Capture cuts a bitmap into a [row, column] grid of equal tiles.
 */
using System.Drawing;
using SmartCastStudio.velvilix.commonui;
using Xunit;

namespace SmartCastStudio.Tests
{
    public class UtilsTests
    {
        [Fact]
        public void BitmapCaptureSplitsIntoRowsAndColumnsDroppingRemainders()
        {
            Bitmap original = new Bitmap(100, 50);
            // Column 1 starts at x 33, so this pixel should appear there at x 1.
            original.SetPixel(34, 0, Color.Red);
            Bitmap[,] tiles = BitmapCapture.Capture(original, 3, 2);
            Assert.Equal(2, tiles.GetLength(0));
            Assert.Equal(3, tiles.GetLength(1));
            // 100 / 3 gives tiles 33 wide and 50 / 2 gives 25 high, so the spare pixel column is
            // dropped.
            Assert.Equal(new Size(33, 25), tiles[1, 2].Size);
            Assert.Equal(Color.Red.ToArgb(), tiles[0, 1].GetPixel(1, 0).ToArgb());
        }
    }
}
