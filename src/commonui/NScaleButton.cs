using System.Drawing;
using System.Windows.Forms;

namespace SmartCastStudio.velvilix.commonui
{
    /// <summary>
    /// A 16x16 handle; dragging it with the left button reports each step's growth (the larger of
    /// the x and y moves) to its ScaleCallback.
    /// </summary>
    public class NScaleButton : Button
    {
        public interface ScaleCallback
        {
            void onScaleChange(int delta);
        }

        private ScaleCallback callback;
        private Point lastPoint;
        private bool drag;

        public NScaleButton(ScaleCallback callback)
        {
            this.callback = callback;
            this.BackgroundImage = global::SmartCastStudio.Properties.Resources.push_button;
            this.BackgroundImageLayout = ImageLayout.Center;
            this.FlatStyle = FlatStyle.Flat;
            this.FlatAppearance.BorderSize = 0;
            this.Size = new Size(16, 16);
            this.Cursor = Cursors.SizeNWSE;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                drag = true;
                lastPoint = PointToScreen(e.Location);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (drag)
            {
                // Screen coordinates, since the handle moves with the frame it resizes.
                Point point = PointToScreen(e.Location);
                int dx = point.X - lastPoint.X;
                int dy = point.Y - lastPoint.Y;
                lastPoint = point;
                int delta = System.Math.Abs(dx) > System.Math.Abs(dy) ? dx : dy;
                if (delta != 0)
                {
                    callback.onScaleChange(delta);
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            drag = false;
        }
    }
}
