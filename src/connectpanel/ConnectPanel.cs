using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using SmartCastStudio.velvilix.commonutil;

namespace SmartCastStudio.velvilix.connectpanel
{
    public partial class ConnectPanel : Form
    {
        /// <summary>
        /// "NULL" means idle, and "show" or "close" means a slide is running. showWin and closeWin
        /// act only while idle and the worker of the last slide has ended, so a request made during
        /// a slide is dropped.
        /// </summary>
        private string status = "NULL";
        private bool isExpand;
        private int upmar;
        private int beginPos;
        private int finalPos;
        BackgroundWorker BackgroundWorker1 = new BackgroundWorker();

        private UsbAndWirelessPanel usbAndWirelessPanel;

        /// <summary>
        /// Listeners are called in pairs: beginExpand then onExpand, and beginUnExpand then
        /// onUnExpand. The begin call fires when the slide starts, and the on call fires once the
        /// form reaches its end position.
        /// </summary>
        public interface ExpandCallBack
        {
            void beginExpand();
            void onExpand();
            void onUnExpand();
            void beginUnExpand();
        }
        private List<ExpandCallBack> expandCallBacks = new List<ExpandCallBack>();

        public ConnectPanel()
        {
            InitializeComponent();
            usbAndWirelessPanel = new UsbAndWirelessPanel();
        }

        public void showWin()
        {
            if ((this.status == "NULL") && !this.BackgroundWorker1.IsBusy)
            {
                if (expandCallBacks.Count > 0)
                {
                    foreach (ExpandCallBack expandCallBack in expandCallBacks)
                    {
                        expandCallBack.beginExpand();
                    }
                }

                // This is set when the slide starts, so isPanelExpand reports the target state
                // while the form is still moving.
                this.isExpand = true;

                this.status = "show";
                this.BringToFront();
                if ((!this.BackgroundWorker1.IsBusy))
                {
                    this.BackgroundWorker1.RunWorkerAsync();
                }
            }
        }

        public void closeWin()
        {
            if ((this.status == "NULL") && !this.BackgroundWorker1.IsBusy)
            {
                if (expandCallBacks.Count > 0)
                {
                    foreach (ExpandCallBack expandCallBack in expandCallBacks)
                    {
                        expandCallBack.beginUnExpand();
                    }
                }

                this.isExpand = false;

                this.status = "close";
                this.BringToFront();
                if ((!this.BackgroundWorker1.IsBusy))
                {
                    this.BackgroundWorker1.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// This must run before showWin or closeWin, because the worker has no work or progress
        /// handlers until now. The form slides horizontally between startLocation (hidden) and
        /// Endlocation (shown), and y stays at upmar, which is 0.
        /// </summary>
        public void initAnimationPara(int startLocation, int Endlocation)
        {
            upmar = 0;
            beginPos = startLocation;
            finalPos = Endlocation;
            this.Location = new System.Drawing.Point(beginPos, upmar);
            BackgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker_DoWork);
            BackgroundWorker1.WorkerReportsProgress = true;
            BackgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorker_ProgressChanged);
            BackgroundWorker1.WorkerSupportsCancellation = true;
        }
        private void BackgroundWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {

            // Runs on the UI thread, which is why Location is set here and not in DoWork. Progress
            // i moves the form 1000*i pixels: with beginPos 1500 and finalPos 1136, i=0 leaves it
            // at 1500, and i=1 gives 500, which is clamped to 1136 and ends the slide.
            int a = (e.ProgressPercentage * 1000);
            if (this.status == "show")
            {
                int b = (this.beginPos - a);
                int c = this.upmar;
                if ((b <= this.finalPos))
                {
                    this.Location = new System.Drawing.Point(this.finalPos, c);
                    // Going back to idle also makes progress reports still queued from DoWork fall
                    // through both branches.
                    this.status = "NULL";
                    this.BackgroundWorker1.CancelAsync();

                    if (expandCallBacks.Count > 0)
                    {
                        foreach (ExpandCallBack expandCallBack in expandCallBacks)
                        {
                            expandCallBack.onExpand();
                        }
                    }
                }
                else
                {
                    this.Location = new System.Drawing.Point(b, c);
                    return;
                }
            }
            else if ((this.status == "close"))
            {
                int f = (this.finalPos + a);
                int g = this.upmar;
                if ((f >= this.beginPos))
                {
                    this.Location = new System.Drawing.Point(this.beginPos, g);
                    this.status = "NULL";
                    this.BackgroundWorker1.CancelAsync();

                    if (expandCallBacks.Count > 0)
                    {
                        foreach (ExpandCallBack expandCallBack in expandCallBacks)
                        {
                            expandCallBack.onUnExpand();
                        }
                    }
                }
                else
                {
                    this.Location = new System.Drawing.Point(f, g);
                }
            }
        }

        public void on_closeButton_clicked(object sender, EventArgs e)
        {
            panelUnExpand();
        }

        /// <summary>
        /// Posts 0..499 as progress and moves nothing itself. The progress handler decides when the
        /// end position is reached and cancels this loop.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            System.ComponentModel.BackgroundWorker a = (sender as System.ComponentModel.BackgroundWorker);
            for (int i = 0; (i < 500); i++)
            {
                a.ReportProgress(i);
                if (a.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Duplicates are not filtered and there is no removal, so a listener added twice is called
        /// twice.
        /// </summary>
        public void registerExpanCallBack(ExpandCallBack expandCallBack)
        {
            this.expandCallBacks.Add(expandCallBack);
        }

        public void displayChange(Utils.ConnectDeviceType deviceType)
        {
            // Removes whatever was shown before, and the single reused panel is then added back.
            this.actualConnectPanel.Controls.Clear();
            // A Form must have TopLevel false before it can be added to another control's
            // Controls; adding a top-level form throws.
            this.usbAndWirelessPanel.TopLevel = false;
            this.actualConnectPanel.Controls.Add(this.usbAndWirelessPanel);
            this.usbAndWirelessPanel.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.usbAndWirelessPanel.Dock = DockStyle.Fill;
            this.usbAndWirelessPanel.setNotice(deviceType);
            this.usbAndWirelessPanel.Show();
        }
        
        public void panelUnExpand()
        {
            // The spinner stops before the slide out, so its timer is not left running behind the
            // hidden panel.
            this.stopLoading();
            this.closeWin();
        }

        public void panelExpand()
        {
            this.showWin();
        }

        public bool isPanelExpand()
        {
            return this.isExpand;
        }

        public void changeUSBTitle(String usbMessage)
        {
            if (this.usbAndWirelessPanel != null)
            {
                this.usbAndWirelessPanel.changeUSBTitle(usbMessage);
            }
        }

        public void startLoading()
        {
            if (this.usbAndWirelessPanel != null)
            {
                this.usbAndWirelessPanel.startLoading();
            }
        }

        public void stopLoading()
        {
            if (this.usbAndWirelessPanel != null)
            {
                this.usbAndWirelessPanel.stopLoading();
            }
        }
    }
}
