/*
 * A draggable 84×84 frame for a key map's mouse-move entry, holding a MouseMoveLabel and a cancel
 * button. The label reports its mouse events through MouseMoveLabel.Callback, and the frame passes
 * them to BaseKeyFrame's drag handling. When a drag starts, the frame comes to the front and
 * focuses its label. The close button marks the frame deleted, removes the mouse-move entry from
 * the KeyMap and passes the frame to the supplied delegate. Game mode hides the frame and edit
 * mode shows it again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SmartCastStudio.velvilix.commonui;
using SmartCastStudio.velvilix.commonutil;
using SmartCastStudio.velvilix.devicemanager.revertcontroll.keymap;

namespace SmartCastStudio.velvilix.keyboard.keyui
{
	public class MouseMoveFrame : BaseKeyFrame, MouseMoveLabel.Callback
	{
		public static PointF DEFAULT_POS = new PointF(0.57f, 0.26f);

		public static int DEFAULT_SPEED_RATIO = 7;

		public static int WIDTH = 84;
		public static int HEIGHT = 84;

		private KeyMap mKeyMap;

		/// <summary>
		/// Set only by the constructor. The close and drag paths update the base class's state
		/// instead, so this keeps its initial value.
		/// </summary>
		public State mState { get; private set; }
		public PointF mOriAnchor { get; set; }

		internal MouseMoveLabel mLabel { get; set; }

		private NCloseButton mCloseBtn;

		private NFrameLayout.DelegateMouseMove mDelegateMouseMove;

		private System.ComponentModel.IContainer components;

		public MouseMoveFrame(KeyMap keyMap ,PointF anchor, State state, NFrameLayout.DelegateMouseMove delegateMouseMove) : base(keyMap, anchor, state)
		{
			this.mKeyMap = keyMap;
			this.mOriAnchor = anchor;
			this.mState = state;
			this.mDelegateMouseMove = delegateMouseMove;
			

			InitializeComponent();

			mLabel = new MouseMoveLabel("MouseMove", this);
			mCloseBtn = new NCloseButton(NCloseButton.Type.TYPE_CANCEL);

			this.Size = new Size(WIDTH, HEIGHT);

			
			mCloseBtn.Click += this.onClickCloseButton;
			// The button's top-left is placed so its right edge meets the frame's right edge at
			// the top.
			this.mCloseBtn.Location = new System.Drawing.Point(WIDTH - mCloseBtn.Width, 0);

			// Controls added first sit at the front of the z-order, so the close button stays
			// above the label.
			this.Controls.Add(this.mCloseBtn);

			this.Controls.Add(this.mLabel);

			// Centres the frame on the anchor: anchor (200,100) with a half size of 42 gives
			// Location (158,58).
			this.Location = Point.Round(new PointF(anchor.X - this.Width / 2, anchor.Y - this.Height / 2));
		}

		private void onClickCloseButton(object sender, System.EventArgs e)
		{
			// The state is set before the delegate runs, so the receiver already sees
			// STATE_DELETED.
			state = State.STATE_DELETED;
			mKeyMap.removeMouseMove();
			this.mDelegateMouseMove(this);
		}


		public void onMouseMoveLabel_MouseDown(object sender, MouseEventArgs e)
		{
			// Only a left-button press in edit mode raises the frame and gives the label focus.
			if (base.onMouseDown(sender, e))
			{
				BringToFront();
				mLabel.Focus();
			}
		}

		public void onMouseMoveLabel_MouseMove(object sender, MouseEventArgs e)
		{
			base.onMouseMove(sender, e);
		}

		public void onMouseMoveLabel_MouseUp(object sender, MouseEventArgs e)
		{
			base.onMouseUp(sender, e);
		}

		/// <summary>
		/// Key events from the label are accepted and ignored.
		/// </summary>
		public void MouseMoveLabel_KeyPress(object sender, KeyPressEventArgs e)
		{
		}

		public void MouseMoveLabel_KeyDown(object sender, KeyEventArgs e)
		{
		}

		public void MouseMoveLabel_KeyUp(object sender, KeyEventArgs e)
		{
		}

		internal override void toGameMode()
		{
			LoggerUtils.Debug("mouseMoveFrame toGameMode.");
			base.toGameMode();

			mCloseBtn.Hide();
			// The base call already disabled input; hiding also removes the frame from view.
			Hide();
		}

		internal override void toEditMode()
		{
			LoggerUtils.Debug("mouseMoveFrame toEditMode.");
			base.toEditMode();

			// The frame, hidden in game mode, is shown again with its close button.
			mCloseBtn.Show();
			Show();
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
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
