/*
 * A horizontal slider control that paints a rounded dark track with a blue fill proportional to
 * Value within MinValue..MaxValue, and moves a knob picture box along it. The Value setter is the
 * central path: it clamps the value, queues a repaint, moves the knob with changeLocation and
 * raises ValueChanged. The range setters and mouse handling all assign Value through that setter.
 * A left press near the vertical centre starts a drag, mouse moves map X to a value while
 * dragging, and any mouse-up ends it. Presses on the knob are re-sent to the control so they take
 * the same drag path.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SmartCastStudio.velvilix.commonutil;
using System.Windows.Forms.VisualStyles;

namespace SmartCastStudio.velvilix.commonui
{
    [System.ComponentModel.DefaultEvent("ValueChanged")]
    public partial class NTrackBar : UserControl
    {
        #region 自定义事件

        /// <summary>
        /// Raised only from the Value setter. Range changes that clamp Value also raise it, because
        /// they assign through that setter.
        /// </summary>
        public event EventHandler ValueChanged;

        #endregion
        public NTrackBar()
        {
            InitializeComponent();
            // The control paints itself entirely in OnPaint, double buffered. ResizeRedraw
            // repaints it after each size change.
            SetStyle(ControlStyles.UserPaint |
            ControlStyles.ResizeRedraw |
            ControlStyles.SupportsTransparentBackColor |
            ControlStyles.AllPaintingInWmPaint |
            ControlStyles.OptimizedDoubleBuffer, true);
        }
        #region 绘制圆角code
        /// <summary>
        /// 绘制圆角方形
        /// </summary>
        /// <param name="rectangle">绘制范围</param>
        /// <param name="r">四个圆角的半径</param>
        /// <returns>四个角为圆角的矩形</returns>
        private System.Drawing.Drawing2D.GraphicsPath CreateRound(Rectangle rectangle, int r)
        {
            // x is the corner arc diameter. The path runs clockwise from the top edge through each
            // side and corner, turning at 270, 0, 90 and 180 degrees. With a height of 10 and r =
            // 5, each end becomes a semicircle. The caller must dispose the returned path.
            int x = 2 * r;
            System.Drawing.Drawing2D.GraphicsPath graphicPat = new System.Drawing.Drawing2D.GraphicsPath();
            graphicPat.AddLine(new Point(rectangle.X + r, rectangle.Y), new Point(rectangle.Right - r, rectangle.Y));
            graphicPat.AddArc(new Rectangle(rectangle.Right - x, rectangle.Y, x, x), 270, 90);
            graphicPat.AddLine(new Point(rectangle.Right, rectangle.Y + r), new Point(rectangle.Right, rectangle.Bottom - r));
            graphicPat.AddArc(new Rectangle(rectangle.Right - x, rectangle.Bottom - x, x, x), 0, 90);
            graphicPat.AddLine(new Point(rectangle.Right - r, rectangle.Bottom), new Point(rectangle.X + r, rectangle.Bottom));
            graphicPat.AddArc(new Rectangle(rectangle.X, rectangle.Bottom - x, x, x), 90, 90);
            graphicPat.AddLine(new Point(rectangle.X, rectangle.Bottom - r), new Point(rectangle.X, rectangle.Y + r));
            graphicPat.AddArc(new Rectangle(rectangle.X, rectangle.Y, x, x), 180, 90);
            return graphicPat;
        }
        #endregion

        /// <summary>
        /// Repaints at once on each resize, so the fill width follows the new Width.
        /// </summary>
        protected override void OnResize(EventArgs eventargs)
        {
            Refresh();
        }

        /// <summary>
        /// The default range is 0..100. _value starts at 0, which is inside that range.
        /// </summary>
        int _maxvalue = 100;
        int _minvalue = 0;
        int _value;

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                createParams.ExStyle |= 32;
                return createParams;
            }
        }

        public int MaxValue
        {
            get
            {
                return _maxvalue;
            }
            set
            {
                // The new maximum is ignored unless it is strictly above MinValue. This keeps
                // MaxValue - MinValue positive, so the divisions in OnPaint and changeLocation
                // never divide by zero. For example, with Value 80, setting MaxValue to 50 pulls
                // Value down to 50.
                if (value > this.MinValue)
                {
                    this._maxvalue = value;
                    if (this.Value > _maxvalue)
                    {
                        this.Value = _maxvalue;
                    }
                    changeLocation();
                }
            }
        }

        public int MinValue
        {
            get
            {
                return _minvalue;
            }
            set
            {
                // This mirrors MaxValue: the new minimum must stay strictly below MaxValue, and a
                // Value below it is raised to it.
                if (value < this.MaxValue)
                {
                    this._minvalue = value;
                    if (this.Value < this._minvalue)
                    {
                        this.Value = _minvalue;
                    }
                    changeLocation();
                }
            }
        }

        public int Value
        {
            get
            {
                return _value;
            }
            set
            {
                // Out-of-range input is clamped silently, not rejected. With a range of 0..100,
                // setting 150 stores 100.
                if (value < this.MinValue)
                {
                    value = MinValue;
                }
                if (value > this.MaxValue)
                {
                    value = MaxValue;
                }
                // The event fires only on a real change, after the clamp, the repaint has been
                // queued and the knob moved.
                if (this._value != value)
                {
                    this._value = value;
                    this.Invalidate();
                    changeLocation();

                    if (this.ValueChanged != null)
                    {
                        this.ValueChanged(this, new EventArgs());
                    }
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Bitmap bgimage = new Bitmap(this.Width, this.Height);
            Graphics g = Graphics.FromImage(bgimage);
            g.Clear(this.BackColor);

            // k is the fill width in pixels. With range 0..100, Value 25 and Width 200, k = 0.25 *
            // 200 = 50.
            int k = (int)((1.0 * (Value - this.MinValue)) / (this.MaxValue - this.MinValue) * this.Width);

            // At the minimum only the empty track is drawn. Otherwise the blue fill is drawn over
            // it.
            if (Value <= this.MinValue)
            {
                // The track is 10 pixels tall and sits at the top of the control.
                Rectangle rectangle = new Rectangle(0, 0, this.Width, 10);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                GraphicsPath shape = CreateRound(rectangle, 5);
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(35, 35, 35))) g.FillPath(brush, shape);//底部滑条背景
                shape.Dispose();
            }
            else
            {
                Rectangle rectangle = new Rectangle(0, 0, this.Width, 10);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                GraphicsPath shape = CreateRound(rectangle, 5);
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(35, 35, 35))) g.FillPath(brush, shape);//底部滑条背景
                shape.Dispose();

                // The fill is drawn over the full-width track and uses the same 10-pixel height
                // and radius, so its right end is also rounded.
                rectangle = new Rectangle(0, 0, k - 1, 10);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                shape = CreateRound(rectangle, 5);
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(15, 135, 247))) g.FillPath(brush, shape);//进度状态
                shape.Dispose();

            }
            // Drawing goes to an off-screen bitmap first, then it is copied to the screen in a
            // single call.
            e.Graphics.DrawImage(bgimage, 0, 0);
            g.Dispose();
            bgimage.Dispose();
        }

        private void Controll_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                //鼠标处理
                // A press only counts within 3 pixels of the vertical centre. With height 12 that
                // means Y from 3 to 9.
                if (Math.Abs(e.Location.Y - this.Height / 2) <= 3)
                {
                    this.dragFlag = true;
                    this.SetValueByMousePoint(e.Location);
                }
            }
        }
        private void SetValueByMousePoint(Point p)
        {
            // This is the fraction of the usable width. With Width 202 and X 100, k = 0.5. With
            // range 0..100 that gives Value 50. The clamps below pin drags past either end to
            // MinValue or MaxValue. The int cast truncates any fraction.
            double k = p.X / (this.Width - 2.0);
            if (k > 1) k = 1;
            if (k < 0) k = 0;
            this.Value = this.MinValue + (int)(k * (this.MaxValue - this.MinValue));
            changeLocation();
        }


        /// <summary>
        /// Set by a left press in the centre band and cleared by any mouse-up. A mouse move changes
        /// Value only while this flag is set and the left button is down.
        /// </summary>
        bool dragFlag;

        private void Controll_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && dragFlag)
            {
                this.SetValueByMousePoint(e.Location);
            }
        }

        private void Controll_MouseUp(object sender, MouseEventArgs e)
        {
            // Any button's release ends the drag.
            this.dragFlag = false;
        }

        private void NTrackBar_Resize(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        private void NTrackBar_Load(object sender, EventArgs e)
        {
            // The knob starts at the left end. Its negative Y offset centres the 20-pixel knob
            // over the 10-pixel track.
            sliderBar.Location = new Point(0, -4);
        }

        private void sliderBar_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                const int WM_LBUTTONDOWN = 0x0201;
                // Forwards a left press on the knob to the control itself so the drag logic runs.
                // The point, in the control's coordinates, is packed with Y in the high word and X
                // in the low word, so (5, 10) becomes 0x000A0005.
                int lParam = ((e.Y + sliderBar.Top) << 16) + e.X + sliderBar.Left;
                WindowUtils.SendMessage(this.Handle, WM_LBUTTONDOWN, IntPtr.Zero, (IntPtr)lParam);
            }
        }

        //说明滑块的偏移量
        public void changeLocation()
        {
            // This is the same fraction OnPaint uses for the fill. i is the fill edge in pixels,
            // and the knob's left is placed 16 pixels before it. With Width 200 and k = 0.5, i =
            // 100 and the knob sits at X 84. Up to 10% of the range, i is forced to 16, so the
            // knob stays at X 0 and does not leave the left edge.
            double k = (1.0 * (Value - this.MinValue)) / (this.MaxValue - this.MinValue);
            int i = (int)(k * this.Width);
            if (k <= 0.1f)
            {
                i = 16;
            }
            sliderBar.Location = new Point(i - 16, -4);
        }
    }
}
