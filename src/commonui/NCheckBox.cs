using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SmartCastStudio.velvilix.commonui
{
    /// <summary>
    /// A check box whose box is drawn flat in CheckBoxColor when checked.
    /// </summary>
    public class NCheckBox : CheckBox
    {
        public Color CheckBoxColor { get; set; } = Color.FromArgb(15, 135, 247);

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int size = 14;
            Rectangle box = new Rectangle(0, (Height - size) / 2, size, size);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (SolidBrush back = new SolidBrush(Checked ? CheckBoxColor : Color.FromArgb(35, 35, 35)))
            {
                e.Graphics.FillRectangle(back, box);
            }
            if (Checked)
            {
                using (Pen tick = new Pen(Color.White, 2))
                {
                    e.Graphics.DrawLines(tick, new[] { new Point(box.X + 3, box.Y + 7), new Point(box.X + 6, box.Y + 10), new Point(box.X + 11, box.Y + 4) });
                }
            }
        }
    }
}
