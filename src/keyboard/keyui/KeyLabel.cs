/*
 * A round, translucent label that forwards its mouse and key events to a Callback and fills its
 * circle darker while focused. The main constructor sizes it by type, turns on owner painting with
 * double buffering, and wires its events. Focus changes go through setState, which rebuilds the
 * font and fill colour and invalidates. OnPaint then clips the control to a round path, fills it
 * and draws centred white text. Tab and the arrow keys are taken before normal key processing and
 * handed to Callback.onCmdKey.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SmartCastStudio.velvilix.commonui;
using SmartCastStudio.velvilix.commonutil;

namespace SmartCastStudio.velvilix.keyboard.keyui
{
	public class KeyLabel : Label
	{
		/// <summary>
		/// Each method receives this label as sender. onCmdKey gets only the navigation keys caught
		/// in ProcessCmdKey.
		/// </summary>
		public interface Callback
		{
			void onKeyLabel_MouseDown(object sender, MouseEventArgs e);
			void onKeyLabel_MouseMove(object sender, MouseEventArgs e);
			void onKeyLabel_MouseUp(object sender, MouseEventArgs e);

			void KeyLabel_KeyPress(object sender, KeyPressEventArgs e);
			void KeyLabel_KeyDown(object sender, KeyEventArgs e);
			void KeyLabel_KeyUp(object sender, KeyEventArgs e);

			void onCmdKey(Keys keyData);
		}

		public enum State
		{
			STATE_NORMAL = 0,
			STATE_FOCUSED = 1,
		}

		public enum Type
        {
			TYPE_KEY,
			TYPE_STEER_WHEEL
        }

		internal State mState { get; set; }

		internal Type mType { get; set; }

		private KeyLabel.Callback callback;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Static fields are initialised before any instance exists, so this receives the alpha-56
		/// black even though colorNormal is declared below.
		/// </summary>
		private Color roundColor = colorNormal;

		internal const int DEFAULT_WIDTH = 46;
		internal const int DEFAULT_HEIGHT = 46;

		internal const int STEER_WHEEL_WIDTH = 30;
		internal const int STEER_WHEEL_HEIGHT = 30;


		/// <summary>
		/// Alpha 56 of 255 gives a faint black disc when unfocused; the focused colour is fully
		/// opaque.
		/// </summary>
		private static Color colorNormal = Color.FromArgb(56, 0, 0, 0);
		private static Color colorFocused = Color.FromArgb(255, 0, 0, 0);

		public KeyLabel(string s, Callback callback, Type type)
		{
			InitializeComponent(s);


			// All painting happens in the WM_PAINT pass into a buffer, which avoids a separate
			// background erase and reduces flicker.
			SetStyle(ControlStyles.UserPaint
		 | ControlStyles.AllPaintingInWmPaint
		 | ControlStyles.OptimizedDoubleBuffer, true);


			// Alpha 1 keeps the background almost invisible, so the disc painted in OnPaint
			// supplies the visible colour.
			this.BackColor = Color.FromArgb(1, 255, 255, 255);

			

			this.callback = callback;

			Font = new System.Drawing.Font(Font.FontFamily, 12.0f, FontStyle.Regular);

			this.mType = type;
			mState = State.STATE_NORMAL;
			Text = s;

			MouseDown += KeyLabel_MouseDown;
			MouseMove += KeyLabel_MouseMove;
			MouseUp += KeyLabel_MouseUp;

			KeyDown += KeyLabel_KeyDown;
			KeyPress += KeyLabel_KeyPress;
			KeyUp += KeyLabel_KeyUp;


			this.GotFocus += KeyLabel_onGotFocus;
			this.LostFocus += KeyLabel_onLostFocus;

			// InitializeComponent already set 46×46; only the steering-wheel type shrinks to
			// 30×30.
			if (mType == Type.TYPE_KEY)
			{
				Size = new System.Drawing.Size(DEFAULT_WIDTH, DEFAULT_HEIGHT);
			}else
            {
				Size = new System.Drawing.Size(STEER_WHEEL_WIDTH, STEER_WHEEL_HEIGHT);
			}
		}





		/// <summary>
		/// keyData carries modifiers, so Shift+Tab does not equal Keys.Tab and goes to the base
		/// handler. Returning true marks the listed keys as handled, so focus navigation does not
		/// act on them.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			LoggerUtils.Debug("KeyLabel_ProcessCmdKey");
			switch (keyData)
			{
				case Keys.Tab:
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
					callback.onCmdKey(keyData);
					return true;

				default:
					return base.ProcessCmdKey(ref msg, keyData);
			}
		}

		private void KeyLabel_onLostFocus(object sender, EventArgs e)
		{
			setState(State.STATE_NORMAL);
		}

		private void KeyLabel_onGotFocus(object sender, EventArgs e)
		{
			setState(State.STATE_FOCUSED);
		}

		/// <summary>
		/// This constructor neither wires the event handlers nor sets size, font or style.
		/// </summary>
		public KeyLabel(IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
		}

		private void KeyLabel_MouseDown(object sender, MouseEventArgs e)
		{
			callback.onKeyLabel_MouseDown(sender, e);
		}

		private void KeyLabel_MouseMove(object sender, MouseEventArgs e)
		{
			callback.onKeyLabel_MouseMove(sender, e);
		}

		private void KeyLabel_MouseUp(object sender, MouseEventArgs e)
		{
			callback.onKeyLabel_MouseUp(sender, e);
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			e.Graphics.CompositingQuality = CompositingQuality.HighQuality;
			e.Graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;

			using (SolidBrush b = new SolidBrush(roundColor))
			{
				// The radius passed in is the full width, so for the 46×46 key each arc box covers
				// the whole control and the path is a circle.
				Rectangle rect = new Rectangle(0, 0, Width, Height);
				using GraphicsPath path = GetRoundedRectPath(rect, Width);
				// Setting Region clips both drawing and mouse hit-testing to the round shape. It
				// is rebuilt on every paint, and the one it replaces is released.
				Region oldRegion = this.Region;
				// The new Region must be set before FillPath so that later mouse hit-testing
				// matches the drawn disc.
				this.Region = new Region(path);
				oldRegion?.Dispose();
				e.Graphics.FillPath(b, path);
			}

			using (StringFormat sf = new StringFormat())
			{
				sf.Alignment = StringAlignment.Center;
				sf.LineAlignment = StringAlignment.Center;
				using (SolidBrush f = new SolidBrush(Color.White))
				{
					// The text is centred both ways within the whole client area.
					e.Graphics.DrawString(Text, Font, f, ClientRectangle, sf);
				}
			}
		}

		private GraphicsPath GetRoundedRectPath(Rectangle rect,int radius)
		{
			// Each corner arc sits in a box of side radius placed at one corner of rect. When
			// radius equals the width and height, as with Width 46, Right−46 and Bottom−46 are
			// both 0. All four quarter arcs then share one box and join into a full ellipse.
			int square = radius;
			Rectangle outerRect = new Rectangle(rect.Location, new Size(square, square));
			GraphicsPath gp = new GraphicsPath();

			//左上
			gp.AddArc(outerRect, 180, 90);

			//右上
			outerRect.X = rect.Right - square;
			gp.AddArc(outerRect, 270, 90);

			//右下
			outerRect.Y = rect.Bottom - square;
			gp.AddArc(outerRect, 0, 90);

			//左下
			outerRect.X = rect.Left;
			gp.AddArc(outerRect, 90, 90);
			gp.CloseFigure();
			return gp;

		}

		private void KeyLabel_KeyPress(object sender, KeyPressEventArgs e)
		{
			callback.KeyLabel_KeyPress(sender, e);
		}

		private void KeyLabel_KeyDown(object sender, KeyEventArgs e)
		{
			callback.KeyLabel_KeyDown(sender, e);
		}

		private void KeyLabel_KeyUp(object sender, KeyEventArgs e)
		{
			callback.KeyLabel_KeyUp(sender, e);
		}

		/// <summary>
		/// Called from the focus handlers; the state is stored before repaint reads it.
		/// </summary>
		internal void setState(State state)
		{
			mState = state;
			repaint();
		}

		private void repaint()
		{
			// The constructor sets 12pt for both types. A steering-wheel label therefore switches
			// to 10pt only after its first focus change. The font it replaces is the label's own and
			// is released.
			System.Drawing.Font oldFont = Font;
			if(mType == Type.TYPE_KEY)
            {
				Font = new System.Drawing.Font(Font.FontFamily, 12.0f, FontStyle.Regular);

			}
			else if(mType == Type.TYPE_STEER_WHEEL)
            {
				Font = new System.Drawing.Font(Font.FontFamily, 10.0f, FontStyle.Regular);
			}
			if (oldFont != Font) oldFont.Dispose();
			switch (mState)
			{
				case State.STATE_NORMAL:
					roundColor = colorNormal;
					break;
				case State.STATE_FOCUSED:
					roundColor = colorFocused;
					break;
				// An unknown state keeps the previous fill colour.
				default:
					break;
			}

			// Only queues a repaint; OnPaint applies the new colour later.
			Invalidate();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent(string s)
		{
			this.SuspendLayout();
			// 
			// keyLabel
			// 
			this.Anchor = AnchorStyles.None;
			this.Size = new System.Drawing.Size(46, 46);
			this.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.ResumeLayout(false);
		}
	}
}
