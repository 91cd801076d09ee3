using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SmartCastStudio.velvilix.commonui
{
    /// <summary>
    /// A radio button whose circle is drawn in RadioColor, filled blue when checked.
    /// </summary>
    public class NRadioButton : RadioButton
    {
        public Color RadioColor { get; set; } = Color.White;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int size = 14;
            Rectangle circle = new Rectangle(0, (Height - size) / 2, size, size);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (SolidBrush back = new SolidBrush(BackColor == Color.Transparent ? Parent?.BackColor ?? Color.Black : BackColor))
            {
                e.Graphics.FillRectangle(back, new Rectangle(0, 0, size + 2, Height));
            }
            using (Pen ring = new Pen(RadioColor, 1))
            {
                e.Graphics.DrawEllipse(ring, circle);
            }
            if (Checked)
            {
                using (SolidBrush dot = new SolidBrush(Color.FromArgb(15, 135, 247)))
                {
                    e.Graphics.FillEllipse(dot, circle.X + 3, circle.Y + 3, size - 6, size - 6);
                }
            }
        }
    }
}
