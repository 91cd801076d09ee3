using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SmartCastStudio.velvilix.commonutil;
using SmartCastStudio.velvilix.devicemanager.revertcontroll;
using SmartCastStudio.velvilix.devicemanager.revertcontroll.keymap;
using SmartCastStudio.velvilix.keyboard.keyui;
using SmartCastStudio.velvilix.keyboardmanager;
using SmartCastStudio.velvilix.mainwindow;
using SmartCastStudio.velvilix.rmevent;

namespace SmartCastStudio.velvilix.keyboard
{
    /// <summary>
    /// The key-mapping overlay: a borderless window lying over the video. In edit mode a setting
    /// panel adds the markers and saves the layout; in game mode W/A/S/D drive a touch on the
    /// steer wheel, the mouse drives a touch from the mouse-look anchor and other keys go to the
    /// phone.
    /// </summary>
    public class GameKeyContainerWidget : Form
    {
        private const int POINTER_STEER_WHEEL = 1;
        private const int POINTER_MOUSE_MOVE = 2;
        // The mouse-look touch is lifted when the mouse rests this long.
        private const int MOUSE_STOP_MS = 300;

        private VideoContainer mVideoContainer;
        private NFrameLayout mFrameLayout;
        private FlowLayoutPanel mSettingPanel;

        internal string packageName { get; private set; }
        internal string scriptName { get; private set; }

        internal KeyboardManager.Mode mode { get; private set; } = KeyboardManager.Mode.MODE_EDIT;

        // Steer wheel: the W/A/S/D keys held and the touch's place. Touch places are kept as
        // fractions of the video, so a resize while a touch is down does not move it.
        private HashSet<Keys> mSteerKeys = new HashSet<Keys>();
        private PointF mSteerPos;
        private bool mSteerDown;

        // Mouse look: whether the touch is down, its place and the last mouse place (screen).
        private bool mMouseTouching;
        private PointF mMousePos;
        private Point mLastMouse;
        private Timer mMouseStopTimer;

        // While the overlay shows, the navigation and setting buttons close its setting panel.
        private object[] mEventWatchers;

        public GameKeyContainerWidget(VideoContainer videoContainer)
        {
            this.mVideoContainer = videoContainer;

            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.KeyPreview = true;
            this.StartPosition = FormStartPosition.Manual;
            this.BackColor = Color.FromArgb(32, 32, 32);
            this.Owner = videoContainer.mainWindow;

            mFrameLayout = new NFrameLayout(this);
            mFrameLayout.MouseMove += onOverlayMouseMove;
            this.MouseMove += onOverlayMouseMove;

            mSettingPanel = new FlowLayoutPanel();
            mSettingPanel.AutoSize = true;
            mSettingPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            mSettingPanel.WrapContents = false;
            mSettingPanel.BackColor = Color.FromArgb(64, 64, 64);
            mSettingPanel.Controls.Add(newButton("Steer wheel", (s, e) => mFrameLayout.addSteerWheel()));
            mSettingPanel.Controls.Add(newButton("Mouse look", (s, e) => mFrameLayout.addMouseMove()));
            mSettingPanel.Controls.Add(newButton("Save", onClickSave));
            mSettingPanel.Controls.Add(newButton("Close", (s, e) => mVideoContainer.releaseScript()));

            this.Controls.Add(mFrameLayout);
            this.Controls.Add(mSettingPanel);
            mSettingPanel.BringToFront();

            mMouseStopTimer = new Timer();
            mMouseStopTimer.Interval = MOUSE_STOP_MS;
            mMouseStopTimer.Tick += onMouseStopped;

            this.KeyDown += GameKeyContainerWidget_KeyDown;
            this.KeyPress += GameKeyContainerWidget_KeyPress;
            this.KeyUp += GameKeyContainerWidget_KeyUp;
            this.Deactivate += (s, e) => releaseTouches();
            this.Resize += (s, e) => placeSettingPanel();
            // Alt+F4 on the overlay acts as Close: the window stays, since it owns the FPS label.
            this.FormClosing += (s, e) =>
            {
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    mVideoContainer.releaseScript();
                }
            };

            mEventWatchers = new object[] { new HomeClick(closeSetting), new BackClick(closeSetting), new RecentClick(closeSetting), new SettingClick(closeSetting) };
            this.VisibleChanged += (s, e) =>
            {
                foreach (object watcher in mEventWatchers)
                {
                    EventBus.instance.remove(watcher);
                    if (Visible)
                    {
                        EventBus.instance.add(watcher);
                    }
                }
            };

            applyAlpha();
        }

        private Button newButton(string text, EventHandler onClick)
        {
            Button button = new Button();
            button.Text = text;
            button.AutoSize = true;
            button.ForeColor = Color.White;
            button.FlatStyle = FlatStyle.Flat;
            button.Click += onClick;
            return button;
        }

        /// <summary>
        /// At the top, below the windows this one owns there (the FPS label), so that none of its
        /// buttons lies under them.
        /// </summary>
        private void placeSettingPanel()
        {
            int top = 8;
            foreach (Form owned in OwnedForms)
            {
                if (owned.Top < Top + top + mSettingPanel.Height)
                {
                    top = Math.Max(top, owned.Bottom - Top + 8);
                }
            }
            mSettingPanel.Location = new Point(Math.Max(0, (ClientSize.Width - mSettingPanel.Width) / 2), top);
        }

        /// <summary>
        /// Shows the layout of an app, in edit or game mode. The window must already lie over the
        /// video, since the markers take their sizes from it.
        /// </summary>
        internal void loadKeyMap(string packageName, string scriptName, KeyMap keyMap, bool edit)
        {
            releaseTouches();
            this.packageName = packageName;
            this.scriptName = scriptName;
            mFrameLayout.loadKeyMap(keyMap);
            if (edit)
            {
                toEditMode();
            }
            else
            {
                toGameMode();
            }
        }

        /// <summary>
        /// Drops the layout shown (the overlay is then hidden by its caller).
        /// </summary>
        internal void unload()
        {
            releaseTouches();
            closeSetting();
            mFrameLayout.clear();
            packageName = null;
            scriptName = null;
        }

        internal void toEditMode()
        {
            releaseTouches();
            mode = KeyboardManager.Mode.MODE_EDIT;
            mFrameLayout.toEditMode();
            placeSettingPanel();
            mSettingPanel.Show();
        }

        internal void toGameMode()
        {
            mode = KeyboardManager.Mode.MODE_GAME;
            // The overlay showing under a resting cursor is no mouse move.
            mLastMouse = Control.MousePosition;
            mFrameLayout.toGameMode();
            closeSetting();
            // Keys must reach this window, not a button of the hidden panel.
            ActiveControl = null;
        }

        public void closeSetting()
        {
            mSettingPanel.Hide();
        }

        internal void applyAlpha()
        {
            Opacity = Math.Max(0.1, SettingConfig.getKeyboardAlphaValue() / 100.0);
        }

        private void onClickSave(object sender, EventArgs e)
        {
            KeyMap keyMap = mFrameLayout.writeKeyMap();
            keyMap.save(packageName, scriptName);
            mVideoContainer.keyboardManager.setDefaultKeyboard(packageName, scriptName);
            toGameMode();
        }

        public void GameKeyContainerWidget_KeyDown(object sender, KeyEventArgs e)
        {
            if (mode != KeyboardManager.Mode.MODE_GAME)
            {
                return;
            }
            e.Handled = true;
            e.SuppressKeyPress = true;
            if (isSteerKey(e.KeyCode))
            {
                // Key repeats of a held key change nothing.
                if (mSteerKeys.Add(e.KeyCode))
                {
                    updateSteerWheel();
                }
                return;
            }
            mVideoContainer.sendKey(e, true);
        }

        public void GameKeyContainerWidget_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Keys reach the phone through KeyDown and KeyUp.
            if (mode == KeyboardManager.Mode.MODE_GAME)
            {
                e.Handled = true;
            }
        }

        public void GameKeyContainerWidget_KeyUp(object sender, KeyEventArgs e)
        {
            if (mode != KeyboardManager.Mode.MODE_GAME)
            {
                return;
            }
            e.Handled = true;
            if (isSteerKey(e.KeyCode))
            {
                if (mSteerKeys.Remove(e.KeyCode))
                {
                    updateSteerWheel();
                }
                return;
            }
            mVideoContainer.sendKey(e, false);
        }

        /// <summary>
        /// W/A/S/D belong to the steer wheel only while the layout has one.
        /// </summary>
        private bool isSteerKey(Keys key)
        {
            return mFrameLayout.steerWheel != null && (key == Keys.W || key == Keys.A || key == Keys.S || key == Keys.D);
        }

        /// <summary>
        /// Puts the steer-wheel touch where the held keys point: down at the wheel's centre on the
        /// first key, then at centre + direction * radius; up when no key is held.
        /// </summary>
        private void updateSteerWheel()
        {
            if (mSteerKeys.Count == 0)
            {
                if (mSteerDown)
                {
                    mSteerDown = false;
                    sendTouch(RevertControll.ACTION_UP, POINTER_STEER_WHEEL, mSteerPos);
                }
                return;
            }
            SteerWheel wheel = mFrameLayout.steerWheel;
            PointF anchor = wheel.getAnchor();
            if (!mSteerDown)
            {
                mSteerDown = true;
                mSteerPos = mFrameLayout.toFraction(anchor);
                sendTouch(RevertControll.ACTION_DOWN, POINTER_STEER_WHEEL, mSteerPos);
            }
            float dx = (mSteerKeys.Contains(Keys.D) ? 1 : 0) - (mSteerKeys.Contains(Keys.A) ? 1 : 0);
            float dy = (mSteerKeys.Contains(Keys.S) ? 1 : 0) - (mSteerKeys.Contains(Keys.W) ? 1 : 0);
            // Diagonals are scaled to stay on the wheel's edge; W+S or A+D cancel out.
            float length = (float)Math.Sqrt(dx * dx + dy * dy);
            float radius = wheel.Width / 2f;
            if (length > 0)
            {
                dx = dx / length * radius;
                dy = dy / length * radius;
            }
            mSteerPos = mFrameLayout.toFraction(clamp(new PointF(anchor.X + dx, anchor.Y + dy)));
            sendTouch(RevertControll.ACTION_MOVE, POINTER_STEER_WHEEL, mSteerPos);
        }

        /// <summary>
        /// The mouse over the overlay drags the look touch: down at the mouse-look anchor, then
        /// moved by the mouse's delta times the sensitivity and the layout's speed.
        /// </summary>
        private void onOverlayMouseMove(object sender, MouseEventArgs e)
        {
            if (mode != KeyboardManager.Mode.MODE_GAME || mFrameLayout.mouseMoveFrame == null)
            {
                return;
            }
            Point mouse = Control.MousePosition;
            // A window moving under a resting cursor also raises MouseMove.
            if (mouse == mLastMouse)
            {
                return;
            }
            if (!mMouseTouching)
            {
                mMouseTouching = true;
                mMousePos = mFrameLayout.toFraction(mFrameLayout.mouseMoveFrame.getAnchor());
                sendTouch(RevertControll.ACTION_DOWN, POINTER_MOUSE_MOVE, mMousePos);
            }
            else
            {
                int speed = mFrameLayout.keyMap.mouseMove != null ? mFrameLayout.keyMap.mouseMove.speed : MouseMoveFrame.DEFAULT_SPEED_RATIO;
                float scale = SettingConfig.getMouseSensitivityValue() / 50f * speed / MouseMoveFrame.DEFAULT_SPEED_RATIO;
                PointF pos = mFrameLayout.toPixel(mMousePos);
                mMousePos = mFrameLayout.toFraction(clamp(new PointF(pos.X + (mouse.X - mLastMouse.X) * scale, pos.Y + (mouse.Y - mLastMouse.Y) * scale)));
                sendTouch(RevertControll.ACTION_MOVE, POINTER_MOUSE_MOVE, mMousePos);
            }
            mLastMouse = mouse;
            mMouseStopTimer.Stop();
            mMouseStopTimer.Start();
        }

        private void onMouseStopped(object sender, EventArgs e)
        {
            mMouseStopTimer.Stop();
            if (mMouseTouching)
            {
                mMouseTouching = false;
                sendTouch(RevertControll.ACTION_UP, POINTER_MOUSE_MOVE, mMousePos);
            }
        }

        /// <summary>
        /// Lifts the touches that are down, e.g. when the window loses focus and key ups are lost.
        /// </summary>
        internal void releaseTouches()
        {
            mSteerKeys.Clear();
            updateSteerWheel();
            onMouseStopped(this, EventArgs.Empty);
        }

        private PointF clamp(PointF p)
        {
            return new PointF(Math.Max(0, Math.Min(p.X, mFrameLayout.Width - 1)), Math.Max(0, Math.Min(p.Y, mFrameLayout.Height - 1)));
        }

        private void sendTouch(int action, int pointer, PointF fraction)
        {
            mVideoContainer.sendTouch(action, pointer, fraction.X, fraction.Y);
        }
    }
}
