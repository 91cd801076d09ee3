/*
 * Embedded view showing how to connect a device. setNotice switches between wireless mode, with a
 * QR code of the wireless string and no spinner, and wired mode, with the USB image, a running
 * spinner and title column widths chosen by language. The spinner uses the same scheme as
 * SearchDevicePanel: a timer thread marshals each tick to the UI thread, which steps through 36
 * pre-rotated frames. Here there is no time limit, so the spinner runs until stopLoading or a
 * switch to wireless mode.
 */
using System;
using System.Windows.Forms;
using SmartCastStudio.Properties;
using SmartCastStudio.velvilix.commonutil;
using System.Timers;
using System.Threading;
namespace SmartCastStudio.velvilix.connectpanel
{
    public partial class UsbAndWirelessPanel : Form
    {
        private System.Timers.Timer loadingTimer = new System.Timers.Timer();
        /// <summary>
        /// Frame i is the loading image rotated by 10*(i+1) degrees, from 10 to 360.
        /// </summary>
        public System.Drawing.Bitmap[] mBitMap = new System.Drawing.Bitmap[36];
        private int count = -1;
        private float m_rotation;
        private System.Drawing.Bitmap rotateBitMap;


        public UsbAndWirelessPanel()
        {
            InitializeComponent();
            loadingTimer.Elapsed += new ElapsedEventHandler(timerEvent);
            loadingTimer.Interval = 25;
            loadingTimer.AutoReset = true;
            for (int i = 0; i < mBitMap.Length; i++)
            {
                m_rotation += 10;
                mBitMap[i] = Utils.rotateImage((System.Drawing.Bitmap)loading.Image, (int)m_rotation);
            }
        }

        public void startLoading()
        {
            if (this.loading != null)
            {
                startAnimation();
            }
        }

        public void stopLoading()
        {
            if (this.loading != null)
            {
                stopAnimation();
            }
        }

        /// <summary>
        /// Wired mode leaves the title text alone, so the text set here, or the designer default,
        /// is what appears in that mode.
        /// </summary>
        public void changeUSBTitle(String usbMessage)
        {
            if (connectTypeTitle != null)
            {
                this.connectTypeTitle.Text = usbMessage;
            }
        }

        public void setNotice(Utils.ConnectDeviceType deviceType)
        {
            if (deviceType == Utils.ConnectDeviceType.TYPE_WIRELESS_DEVICE)
            {
                this.titleLayoutTablePanel.ColumnStyles.Clear();
                this.titleLayoutTablePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30));
                this.titleLayoutTablePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 70));
                this.connectTypeTitle.Text = ResourceCulture.GetString("usbandwirelsee_wiless_title");
                this.connectTypeTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                this.connectTypeText.Text = ResourceCulture.GetString("usbandwirelsee_wiless_notice");
                // The QR code is generated at 138 pixels to match the 138 by 138 picture box, and
                // centered inside it.
                connectTypeImage.BackgroundImage = Utils.QRcode(Utils.createWirelessString(), 138);
                this.connectTypeImage.BackgroundImageLayout = ImageLayout.Center;

                // Wireless mode does not wait on anything, so the spinner is hidden and its timer
                // stopped.
                loading.Hide();
                stopAnimation();
            }
            else if (deviceType == Utils.ConnectDeviceType.TYPE_WIRED_DEVICE)
            {
                this.titleLayoutTablePanel.ColumnStyles.Clear();
                // Only Chinese (25/75) and English (20/80) get column styles. For any other
                // language the table is left with none after the Clear.
                if (SettingConfig.language() == (int)Utils.LanguageType.TYPE_CN)
                {
                    this.titleLayoutTablePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25));
                    this.titleLayoutTablePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 75));
                }
                else if (SettingConfig.language() == (int)Utils.LanguageType.TYPE_EN)
                {
                    this.titleLayoutTablePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20));
                    this.titleLayoutTablePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 80));
                }
                this.connectTypeTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                this.connectTypeText.Text = ResourceCulture.GetString("usbandwirelsee_usb_notice");
                connectTypeImage.BackgroundImage = Resources.usbConnected;
                this.connectTypeImage.BackgroundImageLayout = ImageLayout.Center;

                loading.Show();
                startAnimation();
            }
        }
        private void stopAnimation()
        {
            if (this.loadingTimer != null)
            {
                this.loadingTimer.Stop();
            }
        }

        private void startAnimation()
        {
            if (this.loadingTimer != null)
            {
                this.loadingTimer.Start();
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, so the image change is posted to the UI thread instead of
        /// being set here.
        /// </summary>
        public void timerEvent(object sender, ElapsedEventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(updatLoadingImage));
        }

        private void updatLoadingImage()
        {
            // Counts 0 to 35 and wraps, repeating the full turn of frames.
            count = (count + 1) % 36;
            this.loading.Image = mBitMap[count];
        }

    }
}
