using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using SmartCastStudio.velvilix.commonutil;
using SmartCastStudio.velvilix.devicemanager.revertcontroll;
using SmartCastStudio.velvilix.keyboardmanager;
using SmartCastStudio.velvilix.renderwindow;

namespace SmartCastStudio.velvilix.mainwindow
{
    /// <summary>
    /// The main window's video area: holds the render window (single-window mode), turns its
    /// touches and keys into messages for the phone, and hosts the key-mapping overlay.
    /// </summary>
    public partial class VideoContainer : Panel
    {
        internal SmartCastStudio mainWindow;
        internal RevertControll revertControll;
        internal KeyboardManager keyboardManager;
        internal Size phoneSize = new Size(540, 960);

        private VideoRender videoRender;
        private bool embedded;
        private bool shown;

        public VideoContainer(SmartCastStudio mainWindow, RevertControll revertControll)
        {
            this.mainWindow = mainWindow;
            this.revertControll = revertControll;
            this.BackColor = Color.Black;
            this.keyboardManager = new KeyboardManager(this);
            this.keyboardManager.init();
            this.Resize += VideoContainer_Resize;
        }

        /// <summary>
        /// Takes the program's render window: embedded in this panel when the single-window setting
        /// is on, else left as a window of its own. Taken again on a new connection, it follows the
        /// setting again and is shown.
        /// </summary>
        public void attachRender(VideoRender render)
        {
            if (videoRender == render)
            {
                applySingleWindow();
                showRender(true);
                return;
            }
            videoRender = render;
            shown = true;
            render.TouchEvent += (action, fx, fy) => sendTouch(action, 0, fx, fy);
            render.KeyEvent += sendKey;
            new Thread(() =>
            {
                if (SetWindow.FindWindow(VideoRender.Title))
                {
                    BeginInvoke(new MethodInvoker(applySingleWindow));
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Shows the render window while a phone is connected and hides it otherwise.
        /// </summary>
        public void showRender(bool show)
        {
            shown = show;
            if (!show)
            {
                WindowUtils.ShowWindow(SetWindow.windowHandle, 0);
            }
            else if (embedded)
            {
                SetWindow.ResizeWindow();
            }
            else
            {
                WindowUtils.ShowWindow(SetWindow.windowHandle, 9);
            }
        }

        /// <summary>
        /// Puts the render window in this panel or takes it out, as the single-window setting says.
        /// </summary>
        public void applySingleWindow()
        {
            if (videoRender == null || SetWindow.windowHandle == IntPtr.Zero)
            {
                return;
            }
            if (SettingConfig.singleWindow())
            {
                SetWindow.SetChildenToParent(Handle, VideoRender.Title);
                embedded = true;
            }
            else if (embedded)
            {
                SetWindow.RemoveFromParent();
                embedded = false;
            }
        }

        private void VideoContainer_Resize(object sender, EventArgs e)
        {
            if (embedded && shown)
            {
                // After Mono has resized this panel's X window, which the render window fills.
                BeginInvoke(new MethodInvoker(SetWindow.ResizeWindow));
            }
            onVideoBoundsChanged();
        }

        /// <summary>
        /// A touch at (fx, fy), fractions of the phone's screen.
        /// </summary>
        public void sendTouch(int action, int pointer, float fx, float fy)
        {
            int x = (int)(Math.Max(0f, Math.Min(1f, fx)) * phoneSize.Width);
            int y = (int)(Math.Max(0f, Math.Min(1f, fy)) * phoneSize.Height);
            revertControll.sendTouch(action, pointer, x, y);
        }

        public void sendKey(KeyEventArgs e, bool down)
        {
            AndroidKeycode keycode = KeyCodeUtils.convertKeyCode(e);
            if (keycode != AndroidKeycode.AKEYCODE_UNKNOWN)
            {
                revertControll.sendKey(down ? RevertControll.ACTION_DOWN : RevertControll.ACTION_UP, keycode, KeyCodeUtils.convertMetastate(e));
            }
        }

        /// <summary>
        /// Screen coordinates of the video as drawn: the phone's screen fitted inside this panel.
        /// </summary>
        public Rectangle videoScreenRect()
        {
            float scale = Math.Min((float)ClientSize.Width / phoneSize.Width, (float)ClientSize.Height / phoneSize.Height);
            Size size = new Size((int)(phoneSize.Width * scale), (int)(phoneSize.Height * scale));
            Point location = new Point((ClientSize.Width - size.Width) / 2, (ClientSize.Height - size.Height) / 2);
            return RectangleToScreen(new Rectangle(location, size));
        }

        /// <summary>
        /// Brings the vertical panel up; the keys stay with the video, the key overlay when it
        /// shows.
        /// </summary>
        public void ActiviteVerticalPanel()
        {
            if (mainWindow.settingVerticalPanel.Visible)
            {
                mainWindow.settingVerticalPanel.Activate();
                if (gameKeyContainerWidget != null && gameKeyContainerWidget.Visible)
                {
                    gameKeyContainerWidget.Activate();
                }
                else
                {
                    mainWindow.Activate();
                }
            }
        }

        public void sendBuryPointText(string finalString)
        {
            revertControll.sendBuryPointText(finalString);
        }
    }
}
