/*
 * Hosts five settings pages inside a borderless window and shows one at a time in
 * acturalSettingPanel. Each page is a SettingBaseForm created once in the constructor. The
 * left-side buttons swap the same instances in and out, set currentIndex and call
 * refreshButtonColor to highlight the active button. setConnectInfo records the connection state
 * and forwards it to every page. RefreshAllView then refreshes all pages and uses that state to
 * show or hide the lib button and shift the about button. A left mouse press on the form, the
 * title label or the logo drags the window.
 */
using SmartCastStudio.velvilix.commonutil;
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SmartCastStudio.velvilix.settingwindow
{
    public partial class GalbevoSetting : Form
    {
        /// <summary>
        /// The five page instances live for the window's lifetime, so each navigation click
        /// re-embeds an existing page rather than building a new one.
        /// </summary>
        private SettingBaseForm mNormalSetting;
        private SettingBaseForm mVideoRecordSetting;
        private SettingBaseForm mOperatingSetting;
        private SettingBaseForm mGalbeVoLibSetting;
        private SettingBaseForm mAboutAppSetting;
        /// <summary>
        /// 记录按钮默认所在的位置
        /// </summary>
        private Point libButtonDefaultLocation = new Point(0, 0);
        /// <summary>
        /// Both default locations are filled in the constructor from the designer layout, so
        /// RefreshAllView can put the buttons back after moving them.
        /// </summary>
        private Point aboutButtonDefaultLocation = new Point(0, 0);
        //当前选中的类型 1：常规，2：录屏  3：操作 4:依托 5:关于
        private int currentIndex = 1;
        /// <summary>
        /// Set only by setConnectInfo and read only by RefreshAllView. While it is false, the
        /// default, RefreshAllView hides the lib button.
        /// </summary>
        private bool isConnect;
        /// <summary>
        /// Stored here only to be forwarded to the pages as their connection type.
        /// </summary>
        private bool isWireless;
        public GalbevoSetting()
        {
            // Must run first, because the button locations read below and the double-buffering
            // walk both need the designer-created controls.
            InitializeComponent();
            mNormalSetting = new NormalSetting();
            mVideoRecordSetting = new VideoRecordSetting();
            mOperatingSetting = new OperatingSetting();
            mAboutAppSetting = new AboutAppSetting();
            mGalbeVoLibSetting = new GalbeVoLibSetting();
            //默认情况下依托按钮和关于按钮都没有被隐藏
            libButtonDefaultLocation = this.libButton.Location;
            aboutButtonDefaultLocation = this.aboutButton.Location;
            WindowUtils.FormRounded(this);
            this.BringToFront();
            // UserPaint with AllPaintingInWmPaint and DoubleBuffer reduce flicker while this form
            // paints itself.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.AutoScaleMode = AutoScaleMode.None;
            // Walks only the controls that exist now. Pages added to acturalSettingPanel later are
            // not visited by this call.
            EnableDoubleBuffering(this);
            // The designer already wires the logo panel, title and picture to the same handler.
            // These two lines add drag support for the form body and the "settings" label.
            this.MouseDown += Controll_MouseDown;
            this.settingLabel.MouseDown += Controll_MouseDown;
        }
        /// <summary>
        /// DoubleBuffered is a protected property, so it is set through reflection. The
        /// null-conditional call skips a type where the lookup finds nothing. The recursion
        /// descends into every child, including controls of types not matched here.
        /// </summary>
        private void EnableDoubleBuffering(Control control)
        {
            if (control is Form || control is Panel || control is ListView || control is DataGridView)
            {
                // 使用反射启用 DoubleBuffered 属性
                control.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    ?.SetValue(control, true);
            }

            foreach (Control child in control.Controls)
            {
                EnableDoubleBuffering(child);
            }
        }
        /// <summary>
        /// Fixes the splitter at one pixel and draws its line manually. It then embeds the general
        /// page, centers the window on screen and highlights the first button.
        /// </summary>
        private void GalbevoSetting_Load(object sender, EventArgs e)
        {
            //调整MainSplitContainer的布局
            this.contentContainer.SplitterWidth = 1;
            this.contentContainer.IsSplitterFixed = true;
            this.contentContainer.Paint += ContentContainer_Paint;

            // Controls.Clear only detaches the previous page without disposing it, which is why
            // the page instances can be reused later.
            this.acturalSettingPanel.Controls.Clear();
            // A Form must stop being top-level before it can be added as a child control,
            // otherwise WinForms refuses to add it.
            mNormalSetting.TopLevel = false;
            this.acturalSettingPanel.Controls.Add(mNormalSetting);
            mNormalSetting.FormBorderStyle = FormBorderStyle.None;
            mNormalSetting.Dock = DockStyle.Fill;
            mNormalSetting.refreshUI();
            mNormalSetting.Show();

            // For example, on a 1920x1080 screen an 800x600 window lands at x = (1920-800)/2 = 560
            // and y = (1080-600)/2 = 240.
            Size screenSize = Utils.computerScreenSize();
            int x = (screenSize.Width - this.Width) / 2;
            int y = (screenSize.Height - this.Height) / 2;
            Location = new Point(x, y);
            currentIndex = 1;
            refreshButtonColor();

        }
        //绘制splitContainer中的分隔线
        private void ContentContainer_Paint(object sender, PaintEventArgs e)
        {
            // The pen is disposed after each paint. The line runs the full container height at the
            // current SplitterDistance.
            using (Pen pen = new Pen(Color.Black, 1))
            {
                int splitterX = contentContainer.SplitterDistance;
                e.Graphics.DrawLine(pen, splitterX, 0, splitterX, contentContainer.Height);
            }
        }
        /// <summary>
        /// 显示本页面
        /// </summary>
        public void SettingShow()
        {
            // Any exception from a page refresh or from Show is only logged. If RefreshAllView
            // throws, Show is not reached and the window stays hidden.
            try
            {
                RefreshAllView();
                Show();
            }
            catch (Exception e)
            {
                LoggerUtils.Error("Show Error:" + e.Message);
            }
        }
        /// <summary>
        /// 刷新所有页面
        /// </summary>
        public void RefreshAllView()
        {
            // Every page is refreshed, not just the visible one, so switching pages later shows
            // current values.
            if (mNormalSetting != null)
            {               
                mNormalSetting.refreshUI();
            }
            if (mVideoRecordSetting != null)
            {              
                mVideoRecordSetting.refreshUI();
            }
            if (mOperatingSetting != null)
            {               
                mOperatingSetting.refreshUI();
            }
            if (mGalbeVoLibSetting != null)
            {                
                mGalbeVoLibSetting.refreshUI();
            }
            if (mAboutAppSetting != null)
            {              
                mAboutAppSetting.refreshUI();
            }

            // When disconnected, the lib button is hidden and the about button moves into the lib
            // button's slot so no gap remains. When connected, both return to their designer
            // positions.
            if (isConnect)
            {
                this.libButton.Show();
                this.aboutButton.Location = aboutButtonDefaultLocation;
                this.libButton.Location = libButtonDefaultLocation;
            }
            else
            {
                this.libButton.Hide();
                this.aboutButton.Location = libButtonDefaultLocation;
            }
        }
        /// <summary>
        /// 隐藏本页面
        /// </summary>
        public void SettingHide()
        {
            Hide();
        }
        //更新连接状态
        public void setConnectInfo(bool wireless, bool isConnected)
        {
            // Only stores and forwards the state. The button layout reflects it at the next
            // RefreshAllView, for example through SettingShow.
            isConnect = isConnected;
            isWireless = wireless;
            if (mNormalSetting != null)
            {
                mNormalSetting.setConnectionType(isWireless);
                mNormalSetting.setConnect(isConnected);
            }
            if (mVideoRecordSetting != null)
            {
                mVideoRecordSetting.setConnectionType(isWireless);
                mVideoRecordSetting.setConnect(isConnected);
            }
            if (mOperatingSetting != null)
            {
                mOperatingSetting.setConnectionType(isWireless);
                mOperatingSetting.setConnect(isConnected);
            }
            if (mGalbeVoLibSetting != null)
            {
                mGalbeVoLibSetting.setConnectionType(isWireless);
                mGalbeVoLibSetting.setConnect(isConnected);
            }
            if (mAboutAppSetting != null)
            {
                mAboutAppSetting.setConnectionType(isWireless);
                mAboutAppSetting.setConnect(isConnected);
            }
        }
        //按钮关闭时
        private void closeButton_Click(object sender, EventArgs e)
        {
            // Closing only hides the window, so the form and its pages stay alive for the next
            // SettingShow.
            SettingHide();
        }
        //点击常规设置按钮
        private void normalButton_Click(object sender, EventArgs e)
        {
            // Same embedding steps as in Load. The page is refreshed before Show so it appears
            // with current values, and currentIndex 1 selects the general button's highlight.
            this.acturalSettingPanel.Controls.Clear();
            mNormalSetting.TopLevel = false;
            this.acturalSettingPanel.Controls.Add(mNormalSetting);
            mNormalSetting.FormBorderStyle = FormBorderStyle.None;
            mNormalSetting.Dock = DockStyle.Fill;
            mNormalSetting.refreshUI();
            mNormalSetting.Show();
            currentIndex = 1;
            refreshButtonColor();
        }
        //点击录制设置按钮
        private void recordButton_Click(object sender, EventArgs e)
        {
            // Same sequence as the general page, with currentIndex 2 for the record button.
            this.acturalSettingPanel.Controls.Clear();
            mVideoRecordSetting.TopLevel = false;
            this.acturalSettingPanel.Controls.Add(mVideoRecordSetting);
            mVideoRecordSetting.FormBorderStyle = FormBorderStyle.None;
            mVideoRecordSetting.Dock = DockStyle.Fill;
            mVideoRecordSetting.refreshUI();
            mVideoRecordSetting.Show();
            currentIndex = 2;
            refreshButtonColor();
        }
        //点击关于设置按钮
        private void aboutButton_Click(object sender, EventArgs e)
        {
            // Same sequence, with currentIndex 5 for the about button.
            this.acturalSettingPanel.Controls.Clear();
            mAboutAppSetting.TopLevel = false;
            this.acturalSettingPanel.Controls.Add(mAboutAppSetting);
            mAboutAppSetting.FormBorderStyle = FormBorderStyle.None;
            mAboutAppSetting.Dock = DockStyle.Fill;
            mAboutAppSetting.refreshUI();
            mAboutAppSetting.Show();
            currentIndex = 5;
            refreshButtonColor();
        }

        //点击操作设置按钮
        private void operatorButton_Click(object sender, EventArgs e)
        {
            // Same sequence, with currentIndex 3 for the operator button.
            this.acturalSettingPanel.Controls.Clear();
            mOperatingSetting.TopLevel = false;
            this.acturalSettingPanel.Controls.Add(mOperatingSetting);
            mOperatingSetting.FormBorderStyle = FormBorderStyle.None;
            mOperatingSetting.Dock = DockStyle.Fill;
            mOperatingSetting.refreshUI();
            mOperatingSetting.Show();
            currentIndex = 3;
            refreshButtonColor();
        }

        //点击依托设置按钮
        private void libButton_Click(object sender, EventArgs e)
        {
            // Same sequence, with currentIndex 4 for the lib button.
            this.acturalSettingPanel.Controls.Clear();
            mGalbeVoLibSetting.TopLevel = false;
            this.acturalSettingPanel.Controls.Add(mGalbeVoLibSetting);
            mGalbeVoLibSetting.FormBorderStyle = FormBorderStyle.None;
            mGalbeVoLibSetting.Dock = DockStyle.Fill;
            mGalbeVoLibSetting.refreshUI();
            mGalbeVoLibSetting.Show();
            currentIndex = 4;
            refreshButtonColor();
        }
        //注册需要监听的值的变化
        public void registerSettingValueCallBack(SettingBaseForm.SettingValueCallBack callBack)
        {
            // The callback is registered only on the general, operating and lib pages. The record
            // and about pages never receive it.
            if (mNormalSetting != null)
            {
                //常规设置注册
                mNormalSetting.registerValueCallBack(callBack);
            }
            if (mOperatingSetting != null)
            {
                //操作设置注册
                mOperatingSetting.registerValueCallBack(callBack);
            }
            if (mGalbeVoLibSetting != null)
            {
                //依托设置注册
                mGalbeVoLibSetting.registerValueCallBack(callBack);
            }
        }
        //注销需要监听的值的变化
        public void unregisterSettingValueCallBack(SettingBaseForm.SettingValueCallBack callBack)
        {
            // Unregisters from the same three pages that registerSettingValueCallBack used.
            if (mNormalSetting != null)
            {
                //常规设置注销
                mNormalSetting.unregisterValueCallBack(callBack);
            }
            if (mOperatingSetting != null)
            {
                //操作设置注销
                mOperatingSetting.unregisterValueCallBack(callBack);
            }
            if (mGalbeVoLibSetting != null)
            {
                //依托设置注销
                mGalbeVoLibSetting.unregisterValueCallBack(callBack);
            }
        }
        // 更新按钮状态
        public void refreshButtonColor()
        {
            // The selected button gets the same blue the designer uses for mouse-over and press,
            // and the other four become Transparent. A currentIndex outside 1 to 5 leaves every
            // color unchanged.
            if (currentIndex == 1)
            {
                this.normalButton.BackColor = System.Drawing.Color.FromArgb(15, 135, 247);
                this.recordButton.BackColor = System.Drawing.Color.Transparent;
                this.operatorButton.BackColor = System.Drawing.Color.Transparent;
                this.libButton.BackColor = System.Drawing.Color.Transparent;
                this.aboutButton.BackColor = System.Drawing.Color.Transparent;
            }
            else if (currentIndex == 2)
            {
                this.recordButton.BackColor = System.Drawing.Color.FromArgb(15, 135, 247);
                this.normalButton.BackColor = System.Drawing.Color.Transparent;
                this.operatorButton.BackColor = System.Drawing.Color.Transparent;
                this.libButton.BackColor = System.Drawing.Color.Transparent;
                this.aboutButton.BackColor = System.Drawing.Color.Transparent;
            }
            else if (currentIndex == 3)
            {
                this.operatorButton.BackColor = System.Drawing.Color.FromArgb(15, 135, 247);
                this.recordButton.BackColor = System.Drawing.Color.Transparent;
                this.normalButton.BackColor = System.Drawing.Color.Transparent;
                this.libButton.BackColor = System.Drawing.Color.Transparent;
                this.aboutButton.BackColor = System.Drawing.Color.Transparent;
            }
            else if (currentIndex == 4)
            {
                this.libButton.BackColor = System.Drawing.Color.FromArgb(15, 135, 247);
                this.recordButton.BackColor = System.Drawing.Color.Transparent;
                this.operatorButton.BackColor = System.Drawing.Color.Transparent;
                this.normalButton.BackColor = System.Drawing.Color.Transparent;
                this.aboutButton.BackColor = System.Drawing.Color.Transparent;
            }
            else if (currentIndex == 5)
            {
                this.aboutButton.BackColor = System.Drawing.Color.FromArgb(15, 135, 247);
                this.recordButton.BackColor = System.Drawing.Color.Transparent;
                this.operatorButton.BackColor = System.Drawing.Color.Transparent;
                this.libButton.BackColor = System.Drawing.Color.Transparent;
                this.normalButton.BackColor = System.Drawing.Color.Transparent;
            }
        }

        /// <summary>
        /// Only the left button starts a drag; other buttons are ignored.
        /// </summary>
        private void Controll_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // 释放鼠标捕获
                WindowUtils.ReleaseCapture();
                // Releasing capture and then passing WM_NCLBUTTONDOWN with HT_CAPTION to
                // DefWndProc makes Windows treat the press as a title-bar grab. This lets the
                // borderless window be dragged.
                Message m = Message.Create(Handle, WindowUtils.WM_NCLBUTTONDOWN, new IntPtr(WindowUtils.HT_CAPTION), IntPtr.Zero);
                DefWndProc(ref m);
            }
        }
    }
}
