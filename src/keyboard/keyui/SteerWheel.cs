/*
 * Builds an on-screen direction pad: a grey circle showing W, A, S and D key labels at its top,
 * left, bottom and right edges, plus a close button and a scale button in the corners. Its size
 * comes from the parent form's width multiplied by an offset, and the same relation is recomputed
 * on every resize, so mOffset always follows the current width. Mouse events on the circle and on
 * its letters all go to the base frame's onMouseDown, onMouseMove and onMouseUp handlers. The
 * scale button resizes the circle within 96 to 256 pixels, and the close button marks the wheel
 * deleted, removes it from the key map and passes it to a delegate. Game mode hides both buttons
 * and edit mode shows them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SmartCastStudio.velvilix.commonui;
using SmartCastStudio.velvilix.commonutil;
using SmartCastStudio.velvilix.devicemanager.revertcontroll.keymap;

namespace SmartCastStudio.velvilix.keyboard.keyui
{
    public class SteerWheel : BaseKeyFrame, KeyLabel.Callback, NScaleButton.ScaleCallback
    {
        public static PointF DEFAULT_POS = new PointF(0.16f, 0.75f);
        public const float DEFAULT_OFFSET = 0.1f;

        private const int DEFAULT_WIDTH = 128;
        private const int DEFAULT_HEIGHT = 128;

        /// <summary>
        /// Side-length limits applied both when the wheel is created and on every scale change.
        /// </summary>
        private const int MAX_WIDTH = 256;
        private const int MAX_HEIGHT = 256;
        private const int MIN_WIDTH = 96;
        private const int MIN_HEIGHT = 96;

        /// <summary>
        /// Gap in pixels between the circle's edge and each direction letter.
        /// </summary>
        private const int INNER_PADDING = 6;

        private static Color colorNormal = System.Drawing.Color.Gray;

        /// <summary>
        /// Width of the wheel, less 23 pixels, as a fraction of the parent form's width; it is
        /// rewritten on each resize.
        /// </summary>
        public float mOffset { get; set; }

        /// <summary>
        /// The anchor given to the constructor, stored unchanged even after the wheel is moved or
        /// resized.
        /// </summary>
        public PointF mOriAnchor { get; set; }

        private KeyLabel mUpLabel;
        private KeyLabel mDownLabel;
        private KeyLabel mLeftLabel;
        private KeyLabel mRightLabel;

        private NCloseButton mCloseBtn;

        private NScaleButton mScaleBtn;
        /// <summary>
        /// Invoked with this wheel after the close button has removed it from the key map.
        /// </summary>
        private NFrameLayout.DelegateSteerWheel mDelegateSteerWheel;

        private Form mParent;

        private IContainer components;

		public SteerWheel(Form parent, KeyMap keyMap, PointF anchor, float offset, State state,
			NFrameLayout.DelegateSteerWheel delegateSteerWheel) :
            base(keyMap, anchor, state)
        {
            this.mParent = parent;
            this.mOriAnchor = anchor;
            this.mOffset = offset;
            this.mDelegateSteerWheel = delegateSteerWheel;

            // Opaque together with the paint overrides below means the control draws its own
            // background; double buffering and ResizeRedraw keep redraws smooth when the size
            // changes.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.Opaque, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            this.SetStyle(ControlStyles.ResizeRedraw |
                           ControlStyles.SupportsTransparentBackColor |
                           ControlStyles.AllPaintingInWmPaint |
                           ControlStyles.OptimizedDoubleBuffer,
                           true);
            this.InitializeComponent();

            // The four letters are fixed here; each label reports its mouse and key events back to
            // this wheel through KeyLabel.Callback.
            mUpLabel = new KeyLabel("W", this,KeyLabel.Type.TYPE_STEER_WHEEL);
            mLeftLabel = new KeyLabel("A", this, KeyLabel.Type.TYPE_STEER_WHEEL);
            mDownLabel = new KeyLabel("S",this, KeyLabel.Type.TYPE_STEER_WHEEL);
            mRightLabel = new KeyLabel("D",this, KeyLabel.Type.TYPE_STEER_WHEEL);


            mCloseBtn = new NCloseButton(NCloseButton.Type.TYPE_CANCEL);

            // Example: a 1000-pixel-wide parent with offset 0.1 gives 1000*0.1+23 = 123, which
            // lies inside 96 to 256; a 3000-pixel parent would give 323, clamped to 256.
            int wid = (int)(mParent.Width * offset + 23f);
            if (wid > MAX_WIDTH)
            {
                wid = MAX_WIDTH;
            }
            if (wid < MIN_WIDTH)
            {
                wid = MIN_WIDTH;
            }

            this.mCloseBtn.Click += this.onClickCloseButton;


            mScaleBtn = new NScaleButton(this);

            this.Controls.Add(this.mUpLabel);
            this.Controls.Add(mLeftLabel);
            this.Controls.Add(mDownLabel);
            this.Controls.Add(mRightLabel);
            this.Controls.Add(this.mCloseBtn);
            this.Controls.Add(mScaleBtn);

            // Subscribing before the Size is set lets that size change position the letters and
            // buttons and reset mOffset; the handler needs all child controls, so they are created
            // first.
            this.SizeChanged += this.SteerWheel_OnResize;
            this.Size = new Size(wid, wid);
            // Centres the wheel on the anchor; with anchor (200, 300) and width 123, Width/2 is 61
            // by integer division, giving a location of (139, 239).
            this.Location = Point.Round(new PointF(anchor.X - this.Width / 2,anchor.Y - this.Height /2));

            this.MouseDown += SteerWheel_OnMouseDown;
            this.MouseMove += SteerWheel_OnMouseMove;
            this.MouseUp += SteerWheel_OnMouseUp;

        }

        /// <summary>
        /// The circle's own mouse events go to the base frame's handlers, the same ones that
        /// receive the letters' events below.
        /// </summary>
        private void SteerWheel_OnMouseDown(object sender, MouseEventArgs e)
        {
            this.onMouseDown(sender, e);
        }

        private void SteerWheel_OnMouseMove(object sender, MouseEventArgs e)
        {
            this.onMouseMove(sender, e);
        }

        private void SteerWheel_OnMouseUp(object sender, MouseEventArgs e)
        {
            this.onMouseUp(sender, e);
        }


        /// <summary>
        /// Places each letter centred on its edge, INNER_PADDING in from the rim, and puts the
        /// close button top-right and the scale button bottom-right.
        /// </summary>
        private void SteerWheel_OnResize(object sender, EventArgs e)
        {
            
                this.mUpLabel.Location = new Point((this.Width - this.mUpLabel.Width) / 2, INNER_PADDING);
                this.mLeftLabel.Location = new Point(INNER_PADDING, (this.Height - this.mLeftLabel.Height) / 2);
                this.mDownLabel.Location = new Point((this.Width - this.mDownLabel.Width) / 2, this.Height - this.mDownLabel.Height - INNER_PADDING);
                this.mRightLabel.Location = new Point(this.Width - this.mRightLabel.Width - INNER_PADDING, (this.Height - this.mRightLabel.Height) / 2);

                this.mCloseBtn.Location = new Point(this.Width - this.mCloseBtn.Width, 0);
                this.mScaleBtn.Location = new Point(this.Width - this.mScaleBtn.Width, this.Height - this.mScaleBtn.Height);

            // Inverse of the constructor's sizing: width 123 with a 1000-pixel parent gives back
            // 0.1, but a width clamped to 256 on a 3000-pixel parent gives 233/3000, about 0.078,
            // not the requested offset.
            this.mOffset = (this.Width - 23) / (float)this.mParent.Width;

            // Refresh repaints at once rather than waiting for a later paint message.
            this.Refresh();

        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            e.Graphics.Clear(Color.Transparent);            
        }



        /// <summary>
        /// Clears to BackColor and then fills an anti-aliased grey ellipse over the whole control;
        /// the child labels and buttons draw on top of it.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (SolidBrush brush = new SolidBrush(colorNormal))
            {
                e.Graphics.Clear(this.BackColor);                
                Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                e.Graphics.FillEllipse(brush, rect);
            }
        }


        

        /// <summary>
        /// The state is set to deleted and the wheel removed from the key map before the delegate
        /// runs, so the delegate sees a wheel already detached from the map.
        /// </summary>
        private void onClickCloseButton(object sender, EventArgs e)
        {
            this.state = State.STATE_DELETED;
            this.keyMap.removeSteerWheel();
            this.mDelegateSteerWheel(this);
        }



        public void Label_KeyPress(object sender, KeyPressEventArgs e)
        {


        }

        public void Label_KeyDown(object sender, KeyEventArgs e)
        {

        }

        public void Label_KeyUp(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// In game mode the wheel keeps its letters but loses the close and scale controls, so it
        /// can no longer be removed or resized by them.
        /// </summary>
        internal override void toGameMode()
        {
            LoggerUtils.Debug("steerWheel toGameMode.");
            base.toGameMode();
            this.mCloseBtn.Hide();
            this.mScaleBtn.Hide();
        }

        internal override void toEditMode()
        {
            LoggerUtils.Debug("steerWheel toEditMode.");
            base.toEditMode();
            this.mCloseBtn.Show();
            this.mScaleBtn.Show();
        }

        /// <summary>
        /// Presses, moves and releases on a letter reach the same base handling as those on the
        /// circle itself; the event arguments still carry coordinates relative to the label.
        /// </summary>
        public void onKeyLabel_MouseDown(object sender, MouseEventArgs e)
        {
            this.onMouseDown(sender, e);
        }

        public void onKeyLabel_MouseMove(object sender, MouseEventArgs e)
        {
            this.onMouseMove(sender, e);
        }

        public void onKeyLabel_MouseUp(object sender, MouseEventArgs e)
        {
            this.onMouseUp(sender, e);            
        }

        public void KeyLabel_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        public void KeyLabel_KeyDown(object sender, KeyEventArgs e)
        {
        }

        public void KeyLabel_KeyUp(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Grows or shrinks each side by delta and clamps it to 96..256; for example width 250 with
        /// delta 20 gives 270, clamped to 256.
        /// </summary>
        public void onScaleChange(int delta)
        {
            int newWid = this.Width + delta;
            int newHig = this.Height + delta;
            if (newWid > MAX_WIDTH)
            {
                newWid = MAX_WIDTH;
            }
            if (newWid < MIN_WIDTH)
            {
                newWid = MIN_WIDTH;
            }
            if (newHig > MAX_HEIGHT)
            {
                newHig = MAX_HEIGHT;
            }
            if (newHig < MIN_HEIGHT)
            {
                newHig = MIN_HEIGHT;
            }
            // The state is marked moved before the resize, and setting Size raises SizeChanged,
            // which lays out the children again and updates mOffset.
            this.state = State.STATE_MOVED;
            this.Size = new Size(newWid, newHig);
        }

        public void onCmdKey(Keys keyData)
        {
           
        }

        /// <summary>
        /// Disposes the container created in InitializeComponent before the base class disposes the
        /// control and its children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
        }
    }
}
