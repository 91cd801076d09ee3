/*
 * Lists devices found by network discovery and starts a connection when the user picks one.
 * Discovery calls newAccessPoint, which builds a list item and passes it to the UI thread with
 * BeginInvoke. Selecting an item sends a "[CONNECT]##" string through DeviceDiscover. A loading
 * spinner, toggled by clicking it, cycles through 36 pre-rotated frames on a timer and stops
 * itself 30 seconds after the last click.
 */
using System;
using System.Windows.Forms;
using SmartCastStudio.velvilix.commonutil;
using System.Threading; 
using System.Timers;
using SmartCastStudio.velvilix.connection.discoversocket;

namespace SmartCastStudio.velvilix.connectpanel
{
    public partial class SearchDevicePanel : Form, DeviceDiscover.DiscoverCallBack
    {

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, which is why timerEvent
        /// marshals the frame change with BeginInvoke. At 25 ms per tick the spinner shows 40
        /// frames per second.
        /// </summary>
        private System.Timers.Timer loadingTimer = new System.Timers.Timer();
        private long beginTime;
        private long endTime;
        /// <summary>
        /// Frame i is the loading image rotated by 10*(i+1) degrees, so the frames run from 10 to
        /// 360 degrees.
        /// </summary>
        public System.Drawing.Bitmap[] mBitMap = new System.Drawing.Bitmap[36];
        /// <summary>
        /// Starts at -1 so the first tick advances to frame 0.
        /// </summary>
        private int count = -1;
        private float m_rotation;
        private System.Drawing.Bitmap rotateBitMap;
        public SearchDevicePanel()
        {
            InitializeComponent();
            loadingTimer.Elapsed += new ElapsedEventHandler(timerEvent);
            loadingTimer.Interval = 25;
            loadingTimer.AutoReset = true;
            for (int i = 0; i < mBitMap.Length; i++)
            {
                m_rotation += 10;
                mBitMap[i] = Utils.rotateImage((System.Drawing.Bitmap)loadingPicture.Image, (int)m_rotation);
            }

            searchDeviceList.GridLines = true;
            searchDeviceList.FullRowSelect = true;
            searchDeviceList.Scrollable = true;
            //设置是否允许选择多项
            searchDeviceList.MultiSelect = false;
            searchDeviceList.View = System.Windows.Forms.View.List;
            searchDeviceList.SelectedIndexChanged += new System.EventHandler(this.lvCategory_SelectedIndexChanged);
        }

        private void lvCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            //选中项改变
            ListView sample = ((ListView)(sender));

            if (sample.SelectedItems.Count > 0)
            {
                string deviceId = (string)sample.SelectedItems[0].Tag;
                // For a Tag of "abc" the message is "[CONNECT]##abc|" followed by the string from
                // createWirelessString.
                string connectString = "[CONNECT]##" + deviceId + "|" + Utils.createWirelessString();
                DeviceDiscover.instance.connect(connectString);
                if (this.loadingTimer.Enabled)
                {
                    stopLoading();
                }
            }
        }

        private void loadingPicture_Click(object sender, EventArgs e)
        {
            if (this.loadingTimer.Enabled)
            {
                stopLoading();
                return;
            }
            // The 30-second limit in timerEvent is measured from this time. startLoading does not
            // reset it.
            this.beginTime = Utils.CurrentTimeMillis();
            this.startLoading();
        }

        public void startLoading()
        {
            if (this.loadingPicture != null)
            {
                startAnimation();
            }
        }

        public void stopLoading()
        {
            if (this.loadingPicture != null)
            {
                stopAnimation();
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

        public void timerEvent(object sender, ElapsedEventArgs e)
        {

            this.endTime = Utils.CurrentTimeMillis();
            // 30000 ms at the 25 ms interval is about 1200 frames, roughly 33 full turns.
            if (this.endTime - this.beginTime > 30000)
            {
                this.loadingTimer.Stop();
                return;
            }
            this.BeginInvoke(new MethodInvoker(updatLoadingImage));
        }

        private void updatLoadingImage()
        {
            // Wraps 35 back to 0, so the frames repeat in a loop.
            count = (count + 1) % 36;
            this.loadingPicture.Image = mBitMap[count];
        }


        private void updatListItem(System.Windows.Forms.ListViewItem lvi)
        {
            if (lvi != null)
            {
                this.searchDeviceList.Items.Add(lvi);
            }
        }

        /// <summary>
        /// Discovery callback. The item is built here and handed to the UI thread, which adds it to
        /// the list.
        /// </summary>
        public void newAccessPoint(string name, string deviceId)
        {
            // The item is created on the thread that delivered the callback. Only the Items.Add is
            // marshalled, through updatListItem.
            System.Windows.Forms.ListViewItem lvi = new System.Windows.Forms.ListViewItem();
            lvi.ForeColor = System.Drawing.Color.White;
            lvi.Text = name;
            // The device id is kept in Tag and read back in lvCategory_SelectedIndexChanged to
            // build the connect string.
            lvi.Tag = deviceId;
            this.BeginInvoke(new Action<System.Windows.Forms.ListViewItem>(updatListItem), lvi);
        }

        public void newConnection(string name)
        {

        }

        public void nameChanged()
        {

        }
    }
}
