/*
 * Draws a Label as a filled circle with its text centred in white, and passes every mouse and key
 * event it receives to a Callback given at construction. Focus decides the fill: gaining focus
 * switches the state to focused and losing it switches back to normal. setState stores the state,
 * repaint picks the matching colour and invalidates, and OnPaint then draws with that colour. The
 * control is a fixed 84x84 pixels and does not handle input itself beyond forwarding.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SmartCastStudio.velvilix.commonutil;

namespace SmartCastStudio.velvilix.keyboard.keyui
{
	public class MouseMoveLabel : Label
	{
        /// <summary>
        /// Two visual states; the control is in STATE_FOCUSED only between a GotFocus and the next
        /// LostFocus, or after a direct setState call.
        /// </summary>
        public enum State
        {
            STATE_NORMAL,
            STATE_FOCUSED
        }

        /// <summary>
        /// Alpha 56 of 255 makes the normal circle a faint, mostly see-through black, while the
        /// focused colour below is fully opaque black.
        /// </summary>
        private static Color colorNormal = Color.FromArgb(56, 0, 0, 0);
        private static Color colorFocused = Color.FromArgb(255, 0, 0, 0);
        /// <summary>
        /// Colour OnPaint fills the circle with; only repaint changes it, and starting at the
        /// normal colour makes the first paint correct before any focus event.
        /// </summary>
        private Color roundColor = MouseMoveLabel.colorNormal;

        /// <summary>
        /// Receives every forwarded mouse and key event; the handlers call it without a null check,
        /// so a null callback throws on the first event.
        /// </summary>
        private Callback callback;

        private IContainer components;

        internal State mState { get; set; }

        public MouseMoveLabel(String s, Callback callback)
        {
            this.InitializeComponent(s);
            this.callback = callback;
            // UserPaint with AllPaintingInWmPaint and double buffering hands all drawing to
            // OnPaint without flicker; with the transparent BackColor the corners outside the
            // circle show what lies behind.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.BackColor = Color.Transparent;
            this.mState = State.STATE_NORMAL;
            this.Text = s;
            // Each subscription pairs one Label event with a handler that forwards it unchanged,
            // passing this label as sender.
            this.MouseDown += MouseMoveLabel_MouseDown;
            this.MouseMove += MouseMoveLabel_MouseMove;
            this.MouseUp += MouseMoveLabel_MouseUp;
            this.KeyDown += MouseMoveLabel_KeyDown;
            this.KeyPress += MouseMoveLabel_KeyPress;
            this.KeyUp += MouseMoveLabel_KeyUp;
            this.GotFocus += MouseMoveLabel_onGotFocus;
            this.LostFocus += MouseMoveLabel_onLostFocus;
        }

        /// <summary>
        /// Only logs each command key; the key is still processed by the base Label as usual.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            LoggerUtils.Debug("MouseMoveLabel_ProcessCmdKey");
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void MouseMoveLabel_onLostFocus(object sender, EventArgs e)
        {
            setState(State.STATE_NORMAL);
        }

        private void MouseMoveLabel_onGotFocus(object sender, EventArgs e)
        {                
             setState(State.STATE_FOCUSED);
        }

        private void MouseMoveLabel_MouseDown(object sender, MouseEventArgs e)
        {
            this.callback.onMouseMoveLabel_MouseDown(sender, e);
        }

        private void MouseMoveLabel_MouseMove(object sender, MouseEventArgs e)
        {
            this.callback.onMouseMoveLabel_MouseMove(sender, e);
        }

        private void MouseMoveLabel_MouseUp(object sender, MouseEventArgs e)
        {
            this.callback.onMouseMoveLabel_MouseUp(sender, e);
        }

        private void MouseMoveLabel_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.callback.MouseMoveLabel_KeyPress(sender, e);
        }

        private void MouseMoveLabel_KeyDown(object sender, KeyEventArgs e)
        {
            this.callback.MouseMoveLabel_KeyDown(sender, e);
        }

        private void MouseMoveLabel_KeyUp(object sender, KeyEventArgs e)
        {
             this.callback.MouseMoveLabel_KeyUp(sender, e);
        }

        /// <summary>
        /// Public entry for changing the look, used by the focus handlers and callable directly;
        /// the new state shows on the next paint.
        /// </summary>
        internal void setState(State state)
        {
            this.mState = state;
            repaint();
        }

        /// <summary>
        /// Maps the state to a fill colour and invalidates so Windows schedules a repaint; a state
        /// with no case keeps the previous colour.
        /// </summary>
        private void repaint()
        {
            switch (this.mState)
            {
                case State.STATE_NORMAL:
                    roundColor = MouseMoveLabel.colorNormal;
                    break;
                case State.STATE_FOCUSED:
                    roundColor = MouseMoveLabel.colorFocused;
                    break;                
            }
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (SolidBrush solidbrush = new SolidBrush(this.roundColor))
            {
                // The ellipse fills the whole client rectangle, so the 84x84 size gives a circle;
                // a non-square size would give an oval.
                e.Graphics.FillEllipse(solidbrush, this.ClientRectangle);
            }
            using (StringFormat stringformat = new StringFormat())
            {
                stringformat.Alignment = StringAlignment.Center;
                stringformat.LineAlignment = StringAlignment.Center;
                using (SolidBrush solidbrush1 = new SolidBrush(Color.White))
                {
                    // Text is always white, whatever ForeColor is set to, and is centred both ways
                    // inside the client rectangle.
                    e.Graphics.DrawString(this.Text, this.Font, solidbrush1, this.ClientRectangle, stringformat);
                }
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fixes the size at 84x84 and centres the anchor and text alignment; layout is suspended
        /// so these settings apply together.
        /// </summary>
        private void InitializeComponent(String s)
        {			
            this.SuspendLayout();
            this.Anchor = AnchorStyles.None;
            this.ForeColor = System.Drawing.SystemColors.Control;
            this.Size = new System.Drawing.Size(84, 84);
            this.TextAlign = ContentAlignment.MiddleCenter;
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Implemented by the owner to receive this label's input; each method gets the original
        /// sender and event arguments.
        /// </summary>
        public interface Callback
		{			
            void onMouseMoveLabel_MouseDown(object sender, MouseEventArgs e);

            void onMouseMoveLabel_MouseMove(object sender, MouseEventArgs e);

            void onMouseMoveLabel_MouseUp(object sender, MouseEventArgs e);

            void MouseMoveLabel_KeyPress(object sender, KeyPressEventArgs e);

            void MouseMoveLabel_KeyDown(object sender, KeyEventArgs e);

            void MouseMoveLabel_KeyUp(object sender, KeyEventArgs e);
        }       
    }
}
