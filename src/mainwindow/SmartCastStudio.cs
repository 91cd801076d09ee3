/*
 * Connects the phone link, video, recording, toolbars and settings forms of the main window.
 * DeviceManager reports through the DeviceCallBack methods from network threads. Raw video goes
 * straight to the recorder and the current decoder on that thread, while every UI change is posted
 * to the form's thread with BeginInvoke. A connection creates a decoder and attaches the single
 * long-lived render. A disconnection disposes the decoder, stops any recording, leaves fullscreen
 * and reopens the connect panel for the connection type last chosen. The form's state
 * (isConnected, isMax, IS_WIRELESS, connectDeviceType) is written only inside those posted blocks
 * and the click handlers.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FFmpeg.AutoGen;
using SmartCastStudio.Properties;
using SmartCastStudio.velvilix.commonui;
using SmartCastStudio.velvilix.commonutil;
using SmartCastStudio.velvilix.connection.discoversocket;
using SmartCastStudio.velvilix.connectpanel;
using SmartCastStudio.velvilix.devicemanager;
using SmartCastStudio.velvilix.devicemanager.Device;
using SmartCastStudio.velvilix.devicemanager.revertcontroll;
using SmartCastStudio.velvilix.other;
using SmartCastStudio.velvilix.renderwindow;
using SmartCastStudio.velvilix.rmevent;
using SmartCastStudio.velvilix.settingwindow;

namespace SmartCastStudio.velvilix.mainwindow
{
    /// <summary>
    /// The main window: the video area with the connect panel over it while no phone is connected,
    /// and a bottom bar. It joins the phone connection, the video, the toolbars and the settings.
    /// </summary>
    public partial class SmartCastStudio : Form, ConnectPanel.ExpandCallBack, SettingBaseForm.SettingValueCallBack, DeviceManager.DeviceCallBack
    {
        /// <summary>
        /// Static, so it can be read without a reference to the form. It is set in onConnected's
        /// posted block and reset to false in onDisconnected's.
        /// </summary>
        public static bool IS_WIRELESS = false;

        internal SettingVerticalPanel settingVerticalPanel;
        internal VideoContainer videoContainer;
        private MaxTopToolBar maxTopToolBar;
        private MaxBotomToolBar maxBotomToolBar;
        private ConnectPanel connectPanel;
        private SearchDevicePanel searchDevicePanel;
        private GalbevoSetting galbevoSetting;
        private PopWindow popWindow;
        private FPSLabel fpsLabel;
        /// <summary>
        /// The same counter is handed to the render, started and stopped with each connection, and
        /// registered as the FPS label's source.
        /// </summary>
        private readonly FPSCounter fpsCounter = new FPSCounter();

        internal DeviceManager deviceManager;
        private RevertControll revertControll;
        private VideoDecoder videoDecoder;
        private VideoRender videoRender;
        /// <summary>
        /// onVideo passes every received chunk to it. Only videoRecord_Click starts and stops it.
        /// </summary>
        private readonly VideoRecorder videoRecorder = new VideoRecorder();

        private Panel bottomBar;
        private Panel connectSwitchPanel;
        private Button screenDimButton;
        /// <summary>
        /// Gates starting a recording and showing the FPS label. It changes only on the form's
        /// thread.
        /// </summary>
        private bool isConnected;
        private bool isMax;
        /// <summary>
        /// Saved on entering fullscreen and put back on leaving it, so the window returns to its
        /// earlier place and size.
        /// </summary>
        private Rectangle normalBounds;
        /// <summary>
        /// Lets SmartCast Studio_Resize react to window-state transitions and ignore plain size
        /// changes.
        /// </summary>
        private FormWindowState lastWindowState = FormWindowState.Normal;
        // A window manager still animating a restore (openbox's is 150 ms) misplaces the owned
        // windows shown, moved or activated meanwhile, so they come back after this.
        private readonly Timer restoreTimer = new Timer { Interval = 400 };
        /// <summary>
        /// The last serial reported. A repeat report returns early, so the title changes only when
        /// the serial does.
        /// </summary>
        private string usbSerial;
        /// <summary>
        /// Remembered so that after a disconnection the connect panel reopens on the tab the user
        /// last picked.
        /// </summary>
        private Utils.ConnectDeviceType connectDeviceType = Utils.ConnectDeviceType.TYPE_WIRED_DEVICE;

        public SmartCastStudio()
        {
            // Built before InitializeComponent because that method passes revertControll to the
            // VideoContainer; otherwise the container would get null.
            deviceManager = new DeviceManager(this);
            revertControll = deviceManager.revertControll;
            InitializeComponent();

            settingVerticalPanel = new SettingVerticalPanel(this) { ShowInTaskbar = false };
            maxTopToolBar = new MaxTopToolBar(this);
            maxBotomToolBar = new MaxBotomToolBar(this);
            galbevoSetting = new GalbevoSetting();
            galbevoSetting.registerSettingValueCallBack(this);
            popWindow = new PopWindow { StartPosition = FormStartPosition.Manual };

            searchDevicePanel = new SearchDevicePanel();
            // A Form must stop being top-level before it can be added to Controls as a child.
            searchDevicePanel.TopLevel = false;
            searchDevicePanel.FormBorderStyle = FormBorderStyle.None;
            searchDevicePanel.Location = new Point(20, 70);
            Controls.Add(searchDevicePanel);
            // Registered with the discovery singleton so that wireless devices it finds show up in
            // this panel.
            DeviceDiscover.instance.registerCallBack(searchDevicePanel);

            connectPanel = new ConnectPanel();
            connectPanel.TopLevel = false;
            connectPanel.FormBorderStyle = FormBorderStyle.None;
            Controls.Add(connectPanel);
            // The two values are the client width and the x at which the panel sits flush with the
            // right edge. For a 1000-pixel client and a 300-wide panel they are 1000 and 700.
            connectPanel.initAnimationPara(ClientSize.Width, ClientSize.Width - connectPanel.Width);
            connectPanel.registerExpanCallBack(this);
            // Keeps the USB/Wireless buttons above the search and connect panels added just
            // before.
            connectSwitchPanel.BringToFront();

            Load += SmartCastStudio_Load;
            LocationChanged += (sender, e) => onWindowMoved();
            Resize += SmartCastStudio_Resize;
            // A one-shot delay after restoring from minimised: it stops itself, re-places the
            // video and owned windows, then undoes what minimising did to the keyboard manager and
            // FPS label.
            restoreTimer.Tick += (sender, e) =>
            {
                restoreTimer.Stop();
                onWindowMoved();
                videoContainer.keyboardManager.Activite();
                updateFpsLabel();
            };
            // KeyPreview in InitializeComponent makes the form see keys before the focused child,
            // so every key press and release is forwarded to the video container.
            KeyDown += (sender, e) => videoContainer.sendKey(e, true);
            KeyUp += (sender, e) => videoContainer.sendKey(e, false);
            FormClosing += (sender, e) =>
            {
                deviceManager.stop();
                // The render is created on the first connection, so it is still null if no phone
                // ever connected.
                videoRender?.stop();
            };
        }

        private void SmartCastStudio_Load(object sender, EventArgs e)
        {
            // Started at Load rather than in the constructor: its callbacks use BeginInvoke, which
            // needs the form's window handle to exist.
            deviceManager.start();
            connectPanel.changeUSBTitle(ResourceCulture.GetString("usbandwirelsee_usb_title"));
            showConnectPanel(Utils.ConnectDeviceType.TYPE_WIRED_DEVICE);
        }

        private void showConnectPanel(Utils.ConnectDeviceType deviceType)
        {
            connectDeviceType = deviceType;
            connectPanel.displayChange(deviceType);
            // The discovered-device list is only relevant to the wireless tab.
            searchDevicePanel.Visible = deviceType == Utils.ConnectDeviceType.TYPE_WIRELESS_DEVICE;
            connectSwitchPanel.Visible = true;
            // Expansion goes through the callbacks below: beginExpand shows the panel before the
            // animation and onExpand raises it at the end.
            if (!connectPanel.isPanelExpand())
            {
                connectPanel.panelExpand();
            }
        }

        #region 连接面板回调
        public void beginExpand()
        {
            connectPanel.Show();
        }

        public void onExpand()
        {
            connectPanel.BringToFront();
        }

        public void beginUnExpand()
        {
            LoggerUtils.Debug("connect panel closing");
        }

        /// <summary>
        /// Hidden once out of sight, so a wider window (fullscreen) does not show it.
        /// </summary>
        public void onUnExpand()
        {
            connectPanel.Hide();
        }
        #endregion

        #region 手机回调 (network threads)
        public void onConnected(bool wireless)
        {
            LoggerUtils.Info("phone connected, wireless:" + wireless + ", usb type:" + SettingConfig.getUsbType());
            // Called here, before posting, so that a decoder exists for the onVideo calls that
            // follow on the network thread; only the UI part waits for the form's thread.
            startVideo();
            BeginInvoke(new MethodInvoker(() =>
            {
                IS_WIRELESS = wireless;
                isConnected = true;
                galbevoSetting.setConnectInfo(wireless, true);
                if (galbevoSetting.Visible)
                {
                    galbevoSetting.RefreshAllView();
                }
                connectPanel.panelUnExpand();
                searchDevicePanel.Hide();
                connectSwitchPanel.Hide();
                // The render is created by startVideo above, so it is non-null by the time this
                // posted block runs.
                videoContainer.attachRender(videoRender);
                updateScreenDimButton();
                updateFpsLabel();
            }));
        }

        public void onDisconnected()
        {
            // Done on the calling thread: the decoder becomes null at once, and later onVideo
            // calls skip decoding.
            stopVideo();
            BeginInvoke(new MethodInvoker(() =>
            {
                IS_WIRELESS = false;
                isConnected = false;
                videoContainer.showRender(false);
                videoContainer.releaseScript();
                updateFpsLabel();
                // videoRecord_Click toggles, so with recording on this call stops it.
                if (SettingConfig.isRecoding())
                {
                    videoRecord_Click(this, EventArgs.Empty);
                }
                // maxButton_Click also toggles, so this leaves fullscreen before the connect panel
                // returns.
                if (isMax)
                {
                    maxButton_Click(this, EventArgs.Empty);
                }
                galbevoSetting.setConnectInfo(false, false);
                if (galbevoSetting.Visible)
                {
                    galbevoSetting.RefreshAllView();
                }
                showConnectPanel(connectDeviceType);
            }));
        }

        public void onUsbStateChange(string serial)
        {
            if (serial == usbSerial)
            {
                return;
            }
            usbSerial = serial;
            // An empty or null serial shows the plain USB title. Otherwise the "found" text is
            // followed by the serial, e.g. serial ABC gives that text then ABC.
            BeginInvoke(new MethodInvoker(() => connectPanel.changeUSBTitle(ResourceCulture.GetString(string.IsNullOrEmpty(serial) ? "usbandwirelsee_usb_title" : "usbandwirelsee_usb_found") + serial)));
        }

        public void onPackageChanged(DevicePackageInfo packageInfo)
        {
            BeginInvoke(new MethodInvoker(() => videoContainer.onPackageChanged(packageInfo)));
        }

        public void onWarning(Utils.WarningType warningType)
        {
            BeginInvoke(new MethodInvoker(() =>
            {
                popWindow.displayChange(warningType);
                // Right and Top are the form's screen bounds, so the notice sits 10 pixels inside
                // the window's right edge and 40 below its top.
                popWindow.Location = new Point(Right - popWindow.Width - 10, Top + 40);
                popWindow.showNotice();
            }));
        }

        public void onScreenChanged(bool off)
        {
            // The button is redrawn from SettingConfig rather than from the reported value.
            BeginInvoke(new MethodInvoker(updateScreenDimButton));
        }

        public void onVideo(byte[] data, int length)
        {
            // No marshalling: bytes are recorded and decoded on the network thread. decode is
            // skipped while no decoder exists between connections.
            videoRecorder.write(data, 0, length);
            videoDecoder?.decode(data, 0, length);
        }
        #endregion

        #region 视频
        /// <summary>
        /// One render window serves the program's whole run; each connection gets a new decoder.
        /// </summary>
        private unsafe void startVideo()
        {
            // The render and its start happen once per program run; later connections reuse it.
            if (videoRender == null)
            {
                videoRender = new VideoRender(fpsCounter);
                videoRender.start();
            }
            // A new decoder per connection, delivering frames to onFrame. The previous one is
            // disposed in stopVideo.
            videoDecoder = new VideoDecoder(onFrame);
            fpsCounter.start();
        }

        private unsafe void onFrame(AVFrame* frame)
        {
            // Copied into a Size so the posted block uses plain values, not the frame.
            Size size = new Size(frame->width, frame->height);
            videoRender?.pushFrame(frame);
            // Compared on the decoder's thread. When the phone rotates from 1080x2340 to 2340x1080
            // the sizes differ, so the video bounds are recomputed. Equal sizes post nothing.
            if (size != videoContainer.phoneSize)
            {
                BeginInvoke(new MethodInvoker(() =>
                {
                    videoContainer.phoneSize = size;
                    videoContainer.onVideoBoundsChanged();
                }));
            }
        }

        private void stopVideo()
        {
            // The counter is stopped before the decoder is disposed and cleared.
            fpsCounter.stop();
            videoDecoder?.Dispose();
            videoDecoder = null;
        }

        private void updateFpsLabel()
        {
            // The label is created once, when first needed, and afterwards only hidden or shown,
            // never disposed here.
            if (isConnected && SettingConfig.isShowFps())
            {
                if (fpsLabel == null)
                {
                    // Set before the window exists: under Mono, FPSLabel_Load changing it rebuilds
                    // the window and leaves the first one on screen.
                    // On top: its owner, the key overlay, is hidden while no layout shows, and a
                    // window manager then lays the main window over the label.
                    fpsLabel = new FPSLabel { ShowInTaskbar = false, TopMost = true };
                    // Owned by the key overlay, so it stays above that window and follows it when
                    // minimised.
                    fpsLabel.Owner = videoContainer.ensureGameKeyContainerWidget();
                    fpsLabel.SetRoundBackground(Color.Gray);
                    fpsCounter.registerFPSCallBack(fpsLabel);
                }
                fpsLabel.Show();
                // Pinned to the top-left corner of the video's on-screen rectangle.
                fpsLabel.onFPSLabelMove(videoContainer.videoScreenRect().Location);
            }
            else
            {
                fpsLabel?.Hide();
            }
        }

        private void onWindowMoved()
        {
            // Re-places, in order, the vertical panel if shown, the video bounds, and the FPS
            // label if shown.
            if (settingVerticalPanel.Visible)
            {
                settingVerticalPanel.moveVideoPosition();
            }
            videoContainer.onVideoBoundsChanged();
            if (fpsLabel != null && fpsLabel.Visible)
            {
                fpsLabel.onFPSLabelMove(videoContainer.videoScreenRect().Location);
            }
        }

        private void SmartCastStudio_Resize(object sender, EventArgs e)
        {
            // Resize also fires for plain size changes such as entering fullscreen while Normal.
            // Only a change of WindowState goes further.
            if (WindowState == lastWindowState)
            {
                return;
            }
            // The vertical panel is minimised with its owner: hiding it raises it (BringToFront in
            // its OnVisibleChanged), which under a window manager restores the whole window.
            if (WindowState == FormWindowState.Minimized)
            {
                // Minimising cancels a pending restore, exits the keyboard manager and hides the
                // label. restoreTimer's tick undoes all three after a restore.
                restoreTimer.Stop();
                videoContainer.keyboardManager.Exit();
                fpsLabel?.Hide();
            }
            else if (lastWindowState == FormWindowState.Minimized)
            {
                restoreTimer.Start();
            }
            lastWindowState = WindowState;
        }
        #endregion

        #region 工具栏
        private void sendKeyPress(AndroidKeycode keycode)
        {
            // A down followed by an up makes one complete press, with no meta keys held.
            revertControll.sendKey(RevertControll.ACTION_DOWN, keycode, AndroidMetastate.AMETA_NONE);
            revertControll.sendKey(RevertControll.ACTION_UP, keycode, AndroidMetastate.AMETA_NONE);
        }

        public void backButton_Click(object sender, EventArgs e)
        {
            sendKeyPress(AndroidKeycode.AKEYCODE_BACK);
        }

        public void homeButton_Click(object sender, EventArgs e)
        {
            sendKeyPress(AndroidKeycode.AKEYCODE_HOME);
        }

        public void recentButton_Click(object sender, EventArgs e)
        {
            sendKeyPress(AndroidKeycode.AKEYCODE_APP_SWITCH);
        }

        /// <summary>
        /// Asks the phone to turn its screen off or on; SettingConfig.isScreenDimOff and the
        /// buttons follow when the phone reports the change.
        /// </summary>
        public void screenDimButton_Click(object sender, EventArgs e)
        {
            // Sends the negation of the stored flag; the flag itself is not changed here.
            revertControll.sendScreenPower(!SettingConfig.isScreenDimOff());
        }

        private void updateScreenDimButton()
        {
            bool off = SettingConfig.isScreenDimOff();
            // While the screen is off, the button shows the "on" image and text, and the reverse
            // while it is on. The image is rescaled to 16x16 on each call.
            screenDimButton.Image = new Bitmap(off ? Resources.screendim_on : Resources.screendim_off, 16, 16);
            screenDimButton.Text = ResourceCulture.GetString(off ? "screendim_on" : "screendim_off");
            maxBotomToolBar.updateAODSetting();
        }

        public void settingVerticalButton_Click(object sender, EventArgs e)
        {
            // Both the vertical-panel button and the More button toggle the same panel.
            settingMoreButton_Click(sender, e);
        }

        public void settingMoreButton_Click(object sender, EventArgs e)
        {
            if (settingVerticalPanel.Visible)
            {
                settingVerticalPanel.Hide();
            }
            else
            {
                // Passing this makes the form the panel's owner.
                settingVerticalPanel.Show(this);
            }
        }

        public void settingButton_Click(object sender, EventArgs e)
        {
            galbevoSetting.SettingShow();
        }

        public void keyboardButton_Click(object sender, EventArgs e)
        {
            videoContainer.openKeyboardEditor();
        }

        public void videoPath_Click(object sender, EventArgs e)
        {
            string folder = SettingConfig.getRecordPath();
            // Created first so that opening the folder cannot fail because it does not exist yet.
            // Any failure to open it is logged, not thrown.
            Directory.CreateDirectory(folder);
            try
            {
                Process.Start(folder);
            }
            catch (Exception ex)
            {
                LoggerUtils.Error("open record folder error:" + ex.Message);
            }
        }

        /// <summary>
        /// Starts or stops writing the phone's video to a new file in the record folder.
        /// </summary>
        public void videoRecord_Click(object sender, EventArgs e)
        {
            // Stopping is checked first so a recording can end after disconnection. Starting needs
            // a connection, so a click while disconnected does nothing.
            if (SettingConfig.isRecoding())
            {
                videoRecorder.stop();
                SettingConfig.setRecoding(false);
                settingVerticalPanel.stopVideoRecordAnimation();
                maxBotomToolBar.stopVideoRecordAnimation();
            }
            else if (isConnected)
            {
                Directory.CreateDirectory(SettingConfig.getRecordPath());
                // The name takes the local time, as SmartCast_yyyyMMdd_HHmmss.h264. Starts in
                // different seconds get different files; two starts within one second get the same
                // name.
                string file = Path.Combine(SettingConfig.getRecordPath(), "SmartCast_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".h264");
                videoRecorder.start(file);
                LoggerUtils.Info("recording to " + file);
                SettingConfig.setRecoding(true);
                settingVerticalPanel.startVideoRecordAnimation();
            }
        }

        public void anchorButton_Click(object sender, EventArgs e)
        {
            // Flips the setting, then reuses the settings path so the phone is told and the
            // fullscreen top bar is redrawn.
            SettingConfig.setAnchorMode(!SettingConfig.isAnchorMode());
            settingOptionChange(SettingBaseForm.SettingType.TYPE_ANCHOR_MODE);
        }

        public void smallButton_Click(object sender, EventArgs e)
        {
            // Leaves fullscreen first so a restore brings back the normal window with its bottom
            // bar.
            if (isMax)
            {
                maxButton_Click(sender, e);
            }
            WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Fullscreen: the video over the whole screen with MaxTopToolBar and MaxBotomToolBar; the
        /// top bar's button comes back to the window.
        /// </summary>
        public void maxButton_Click(object sender, EventArgs e)
        {
            // The vertical panel is hidden in both directions.
            settingVerticalPanel.Hide();
            if (!isMax)
            {
                isMax = true;
                // Saved before the border and bounds change, so leaving fullscreen restores the
                // windowed frame.
                normalBounds = Bounds;
                bottomBar.Hide();
                FormBorderStyle = FormBorderStyle.None;
                // Mono leaves the fixed window's size hints in place: a window manager keeps to them.
                MaximumSize = Screen.PrimaryScreen.Bounds.Size;
                // Covers the primary screen, whichever screen the window was on.
                Bounds = Screen.PrimaryScreen.Bounds;
                maxTopToolBar.Owner = this;
                maxBotomToolBar.Owner = this;
                maxTopToolBar.ShowMaxTopBar();
                maxBotomToolBar.ShowMaxBottomBar();
            }
            else
            {
                isMax = false;
                maxTopToolBar.Hide();
                maxBotomToolBar.Hide();
                // Size.Empty lifts the size limit set on entering fullscreen.
                MaximumSize = Size.Empty;
                FormBorderStyle = FormBorderStyle.FixedSingle;
                Bounds = normalBounds;
                bottomBar.Show();
            }
            // The bounds changed in both branches, so the video and owned windows are re-placed.
            onWindowMoved();
        }

        public void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region 设置回调
        /// <summary>
        /// Sends each changed option that the phone applies, and applies the local ones here.
        /// </summary>
        public void settingOptionChange(SettingBaseForm.SettingType settingType)
        {
            LoggerUtils.Info("setting changed:" + settingType);
            // Phone-side options are sent with their current value from SettingConfig. Types not
            // listed do nothing.
            switch (settingType)
            {
                case SettingBaseForm.SettingType.TYPE_VIDEO:
                    revertControll.sendSetting("quality", SettingConfig.getDisplayQuaValue());
                    break;
                case SettingBaseForm.SettingType.TYPE_AUDIO:
                    revertControll.sendSetting("audioSource", SettingConfig.getAudioSourceValue());
                    break;
                case SettingBaseForm.SettingType.TYPE_AUDIO_EFFECT:
                    revertControll.sendSetting("audioEffect", SettingConfig.getAudioEffect());
                    break;
                case SettingBaseForm.SettingType.TYPE_HEIGH_FPS:
                    revertControll.sendSetting("highFps", SettingConfig.isHightFps());
                    break;
                case SettingBaseForm.SettingType.TYPE_FPS:
                    revertControll.sendSetting("fpsLimit", SettingConfig.isFpsControl());
                    break;
                case SettingBaseForm.SettingType.TYPE_ANCHOR_MODE:
                    revertControll.sendSetting("anchorMode", SettingConfig.isAnchorMode());
                    if (maxTopToolBar.Visible)
                    {
                        maxTopToolBar.ShowMaxTopBar();
                    }
                    break;
                case SettingBaseForm.SettingType.TYPE_PRIVACY_TYPE:
                    revertControll.sendSetting("privacy", SettingConfig.isPrivacyed());
                    break;
                case SettingBaseForm.SettingType.TYPE_VIEW_SCALE:
                    revertControll.sendSetting("expanding", SettingConfig.isExpanding());
                    break;
                case SettingBaseForm.SettingType.TYPE_HUNT_MODE:
                    revertControll.sendSetting("huntingMode", SettingConfig.isHuntingMode());
                    break;
                case SettingBaseForm.SettingType.TYPE_FRAME_RATE:
                    updateFpsLabel();
                    break;
                case SettingBaseForm.SettingType.TYPE_KEYBOARD_ALPHA:
                    videoContainer.applyKeyboardAlpha();
                    break;
                case SettingBaseForm.SettingType.TYPE_SINGLE_MODE:
                    // Changed while connected, it takes effect on reconnecting: the connection is
                    // closed (a USB phone comes back by itself) and the next one places the video.
                    if (SettingConfig.isClosing())
                    {
                        // The flag is cleared before disconnecting so that one setting change
                        // closes the connection once.
                        SettingConfig.setClosing(false);
                        deviceManager.disconnect();
                    }
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Builds the window in code. bottomBar is added last, so it is docked first and takes the
        /// bottom 48 pixels, and the Fill video container takes the rest. The Back, Home, Recent
        /// and More buttons also notify EventBus after their own click handler.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            Text = "SmartCastStudio";
            Icon = null;
            BackColor = Color.FromArgb(17, 17, 17);
            ClientSize = new Size(1000, 640);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            KeyPreview = true;

            videoContainer = new VideoContainer(this, revertControll) { Dock = DockStyle.Fill };

            bottomBar = new Panel { Dock = DockStyle.Bottom, Height = 48, BackColor = Color.FromArgb(17, 17, 17) };
            FlowLayoutPanel left = new FlowLayoutPanel { Dock = DockStyle.Left, Width = 520, Padding = new Padding(8, 6, 0, 0) };
            FlowLayoutPanel right = new FlowLayoutPanel { Dock = DockStyle.Right, Width = 330, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(0, 6, 8, 0) };
            left.Controls.Add(barButton("Back", Resources.back, (s, e) => { backButton_Click(s, e); EventBus.instance.notify(EventBus.EventType.BACK); }));
            left.Controls.Add(barButton("Home", Resources.home, (s, e) => { homeButton_Click(s, e); EventBus.instance.notify(EventBus.EventType.HOME); }));
            left.Controls.Add(barButton("Recent", Resources.recent, (s, e) => { recentButton_Click(s, e); EventBus.instance.notify(EventBus.EventType.RECENT); }));
            screenDimButton = barButton(ResourceCulture.GetString("screendim_off"), Resources.screendim_off, screenDimButton_Click);
            screenDimButton.Width = 120;
            left.Controls.Add(screenDimButton);
            right.Controls.Add(barButton("Full screen", Resources.max_window, maxButton_Click));
            right.Controls.Add(barButton("Settings", Resources.settings, settingButton_Click));
            right.Controls.Add(barButton("More", Resources.push_button, (s, e) => { settingMoreButton_Click(s, e); EventBus.instance.notify(EventBus.EventType.SETTING); }));
            bottomBar.Controls.Add(left);
            bottomBar.Controls.Add(right);

            connectSwitchPanel = new FlowLayoutPanel { Location = new Point(20, 20), Size = new Size(260, 40), BackColor = Color.Transparent };
            connectSwitchPanel.Controls.Add(barButton("USB", Resources.usbConnected, (s, e) =>
            {
                deviceManager.connectUsb();
                showConnectPanel(Utils.ConnectDeviceType.TYPE_WIRED_DEVICE);
            }));
            connectSwitchPanel.Controls.Add(barButton("Wireless", Resources.scale_window, (s, e) => showConnectPanel(Utils.ConnectDeviceType.TYPE_WIRELESS_DEVICE)));

            Controls.Add(connectSwitchPanel);
            Controls.Add(videoContainer);
            Controls.Add(bottomBar);
            ResumeLayout(false);
        }

        /// <summary>
        /// Makes a 100x34 flat dark button with its image scaled to 16x16 on the left and its text
        /// on the right, and wires click to it.
        /// </summary>
        private static Button barButton(string text, Image image, EventHandler click)
        {
            Button button = new Button
            {
                Text = text,
                Image = new Bitmap(image, 16, 16),
                ImageAlign = ContentAlignment.MiddleLeft,
                TextAlign = ContentAlignment.MiddleRight,
                Size = new Size(100, 34),
                FlatStyle = FlatStyle.Flat,
                ForeColor = Color.White,
                BackColor = Color.FromArgb(35, 35, 35),
            };
            button.FlatAppearance.BorderSize = 0;
            button.Click += click;
            return button;
        }
    }
}
