/*
 * A draggable WinForms container for one on-screen key mapping, holding an edit state and a mode.
 * Subclasses route their child labels' mouse events into onMouseDown, onMouseMove and onMouseUp,
 * which start a left-button drag, move the control by the pointer's offset and end the drag. In
 * game mode all three do nothing, and the two that return a value return false. toGameMode and
 * toEditMode switch the mode and disable or enable the control. getAnchor gives the control's
 * centre in parent coordinates.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SmartCastStudio.velvilix.commonutil;
using SmartCastStudio.velvilix.devicemanager.revertcontroll.keymap;
using SmartCastStudio.velvilix.keyboardmanager;

namespace SmartCastStudio.velvilix.keyboard.keyui
{
	public class BaseKeyFrame : UserControl
	{
		public enum State
		{
			STATE_INVALID = -1,
			STATE_NOT_CHANGE = 0,
			STATE_MODIFIED = 1,
			STATE_MOVED = 2,
			STATE_NEW = 3,
			STATE_DELETED = 4,
		}

		internal KeyMap keyMap { get; set; }

		private System.Drawing.Point lastLocation;
		private System.ComponentModel.IContainer components;
		private bool drag { get; set; }

		public KeyboardManager.Mode mode { get; set; }

		public State state { get; set; }

		public PointF oriAnchor { get; set; }

		public BaseKeyFrame(KeyMap keyMap, PointF anchor, State state)
        {
			this.keyMap = keyMap;
			this.state = state;
			this.oriAnchor = anchor;

			// Every frame built through this constructor starts in edit mode, whatever state it is
			// given.
			this.mode = KeyboardManager.Mode.MODE_EDIT;

			InitializeComponent();
		}

		public BaseKeyFrame(IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);

			InitializeComponent();
		}

		/// <summary>
		/// Returns true only when a left-button drag began, so callers can react only to a real
		/// drag start.
		/// </summary>
		internal virtual bool onMouseDown(object sender, MouseEventArgs e)
		{
			if (mode == KeyboardManager.Mode.MODE_GAME)
			{
				return false;
			}

			if (e.Button != MouseButtons.Left)
			{
				return false;
			}

			drag = true;
			lastLocation = e.Location;

			return true;
		}

		internal virtual void onMouseMove(object sender, MouseEventArgs e)
		{
			if (mode == KeyboardManager.Mode.MODE_GAME)
			{
				return;
			}

			// lastLocation is never updated during a drag because the label moves with the frame.
			// With a press at (10,10) and the pointer now at (15,12), the frame moves by (5,2),
			// and the pointer is again near (10,10) relative to the label.
			if (drag)
			{
				// Replaces whatever state the frame had on each drag step.
				state = State.STATE_MOVED;

				this.Location = new Point(this.Location.X + (e.Location.X - lastLocation.X), this.Location.Y + (e.Location.Y - lastLocation.Y));
			}
		}

		internal virtual bool onMouseUp(object sender, MouseEventArgs e)
		{
			// Logged before the mode check, so releases in game mode are logged too.
			LoggerUtils.Debug("key frame onMouseUp Location:" + Location.ToString());

			if (mode == KeyboardManager.Mode.MODE_GAME)
			{
				return false;
			}

			if (e.Button != MouseButtons.Left)
			{
				return false;
			}

			// The drag ends only on a left-button release in edit mode.
			drag = false;

			return true;
		}

		internal virtual void toGameMode()
		{
			mode = KeyboardManager.Mode.MODE_GAME;
			Enabled = false;
		}

		internal PointF getAnchor()
		{
			// Integer halves: with Location (100,50) and an 84×84 size the anchor is (142,92).
			return new PointF(Location.X + Width / 2, Location.Y + Height / 2);
		}

		internal virtual void toEditMode()
		{
			mode = KeyboardManager.Mode.MODE_EDIT;
			Enabled = true;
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
