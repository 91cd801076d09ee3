using System.Drawing;
using System.Windows.Forms;
using SmartCastStudio.velvilix.devicemanager.revertcontroll.keymap;
using SmartCastStudio.velvilix.keyboardmanager;

namespace SmartCastStudio.velvilix.keyboard.keyui
{
    /// <summary>
    /// The area over the video that holds the markers, at most one steer wheel and one mouse-look
    /// frame. It turns the KeyMap's fractions into pixels of its own size and back.
    /// </summary>
    public class NFrameLayout : Panel
    {
        public delegate void DelegateSteerWheel(SteerWheel steerWheel);
        public delegate void DelegateMouseMove(MouseMoveFrame frame);

        private Form mParent;

        // The size the markers were last placed for, to keep their fractions on a resize.
        private Size lastSize;

        internal KeyMap keyMap { get; private set; } = new KeyMap();

        internal SteerWheel steerWheel { get; private set; }

        internal MouseMoveFrame mouseMoveFrame { get; private set; }

        internal KeyboardManager.Mode mode { get; private set; } = KeyboardManager.Mode.MODE_EDIT;

        public NFrameLayout(Form parent)
        {
            this.mParent = parent;
            this.Dock = DockStyle.Fill;
            this.Margin = new Padding(0);
        }

        internal PointF toPixel(PointF fraction)
        {
            return new PointF(fraction.X * Width, fraction.Y * Height);
        }

        internal PointF toFraction(PointF pixel)
        {
            return new PointF(Width > 0 ? pixel.X / Width : 0, Height > 0 ? pixel.Y / Height : 0);
        }

        /// <summary>
        /// Replaces the markers with those of keyMap; the markers then use that KeyMap.
        /// </summary>
        internal void loadKeyMap(KeyMap keyMap)
        {
            clear();
            this.keyMap = keyMap;
            lastSize = Size;
            if (keyMap.steerWheel != null)
            {
                addSteerWheel(keyMap.steerWheel.anchor, keyMap.steerWheel.offset, BaseKeyFrame.State.STATE_NOT_CHANGE);
            }
            if (keyMap.mouseMove != null)
            {
                addMouseMove(keyMap.mouseMove.anchor, BaseKeyFrame.State.STATE_NOT_CHANGE);
            }
        }

        internal void clear()
        {
            if (steerWheel != null)
            {
                Controls.Remove(steerWheel);
                steerWheel.Dispose();
                steerWheel = null;
            }
            if (mouseMoveFrame != null)
            {
                Controls.Remove(mouseMoveFrame);
                mouseMoveFrame.Dispose();
                mouseMoveFrame = null;
            }
        }

        internal void addSteerWheel()
        {
            if (steerWheel == null)
            {
                addSteerWheel(SteerWheel.DEFAULT_POS, SteerWheel.DEFAULT_OFFSET, BaseKeyFrame.State.STATE_NEW);
            }
        }

        internal void addMouseMove()
        {
            if (mouseMoveFrame == null)
            {
                addMouseMove(MouseMoveFrame.DEFAULT_POS, BaseKeyFrame.State.STATE_NEW);
            }
        }

        private void addSteerWheel(PointF fraction, float offset, BaseKeyFrame.State state)
        {
            steerWheel = new SteerWheel(mParent, keyMap, toPixel(fraction), offset, state, onSteerWheelClosed);
            Controls.Add(steerWheel);
            steerWheel.BringToFront();
            if (mode == KeyboardManager.Mode.MODE_GAME)
            {
                steerWheel.toGameMode();
            }
        }

        private void addMouseMove(PointF fraction, BaseKeyFrame.State state)
        {
            mouseMoveFrame = new MouseMoveFrame(keyMap, toPixel(fraction), state, onMouseMoveClosed);
            Controls.Add(mouseMoveFrame);
            mouseMoveFrame.BringToFront();
            if (mode == KeyboardManager.Mode.MODE_GAME)
            {
                mouseMoveFrame.toGameMode();
            }
        }

        /// <summary>
        /// Called by a marker's close button, from inside its click, so it is disposed later.
        /// </summary>
        private void onSteerWheelClosed(SteerWheel wheel)
        {
            Controls.Remove(wheel);
            if (steerWheel == wheel)
            {
                steerWheel = null;
            }
            BeginInvoke(new MethodInvoker(wheel.Dispose));
        }

        private void onMouseMoveClosed(MouseMoveFrame frame)
        {
            Controls.Remove(frame);
            if (mouseMoveFrame == frame)
            {
                mouseMoveFrame = null;
            }
            BeginInvoke(new MethodInvoker(frame.Dispose));
        }

        internal void toGameMode()
        {
            mode = KeyboardManager.Mode.MODE_GAME;
            steerWheel?.toGameMode();
            mouseMoveFrame?.toGameMode();
        }

        internal void toEditMode()
        {
            mode = KeyboardManager.Mode.MODE_EDIT;
            steerWheel?.toEditMode();
            mouseMoveFrame?.toEditMode();
        }

        /// <summary>
        /// Writes the markers' places back into the KeyMap, as fractions of this area.
        /// </summary>
        internal KeyMap writeKeyMap()
        {
            if (steerWheel != null)
            {
                keyMap.setSteerWheel(toFraction(steerWheel.getAnchor()), steerWheel.mOffset);
            }
            else
            {
                keyMap.removeSteerWheel();
            }
            if (mouseMoveFrame != null)
            {
                keyMap.setMouseMove(toFraction(mouseMoveFrame.getAnchor()));
            }
            else
            {
                keyMap.removeMouseMove();
            }
            return keyMap;
        }

        /// <summary>
        /// Keeps each marker at the same fraction of the area when the video is resized; the
        /// wheel is also resized by its offset.
        /// </summary>
        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            if (lastSize.Width > 0 && lastSize.Height > 0 && Width > 0 && Height > 0 && lastSize != Size)
            {
                if (steerWheel != null)
                {
                    PointF anchor = steerWheel.getAnchor();
                    float offset = steerWheel.mOffset;
                    // onScaleChange clamps the size; the resize handler then recomputes mOffset
                    // from the clamped size, so the wanted offset is put back.
                    steerWheel.onScaleChange((int)(mParent.Width * offset + 23f) - steerWheel.Width);
                    steerWheel.mOffset = offset;
                    place(steerWheel, new PointF(anchor.X / lastSize.Width, anchor.Y / lastSize.Height));
                }
                if (mouseMoveFrame != null)
                {
                    PointF anchor = mouseMoveFrame.getAnchor();
                    place(mouseMoveFrame, new PointF(anchor.X / lastSize.Width, anchor.Y / lastSize.Height));
                }
            }
            if (Width > 0 && Height > 0)
            {
                lastSize = Size;
            }
        }

        private void place(Control marker, PointF fraction)
        {
            PointF anchor = toPixel(fraction);
            marker.Location = Point.Round(new PointF(anchor.X - marker.Width / 2, anchor.Y - marker.Height / 2));
        }
    }
}
