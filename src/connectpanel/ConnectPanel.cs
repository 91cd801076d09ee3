/*
 * Shows a borderless form that slides sideways between a hidden and a shown x position, and hosts
 * a UsbAndWirelessPanel inside actualConnectPanel. initAnimationPara must run first: it sets both
 * positions and attaches the worker handlers. showWin or closeWin then notify the callbacks, set
 * status and start the worker. DoWork only reports progress, and ProgressChanged moves the form on
 * the UI thread, returns status to "NULL" at the end position and fires the finishing callbacks.
 * The title and loading calls are passed on to the hosted panel.
 */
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
        /// <summary>
        /// Set when a slide starts, not when it ends, so isPanelExpand gives the target state while
        /// the form is still moving.
        /// </summary>
        private bool isExpand;
        private int topMargin;
        private int beginPos;
        private int finalPos;
        BackgroundWorker slideWorker = new BackgroundWorker();

        private UsbAndWirelessPanel usbAndWirelessPanel;

        /// <summary>
        /// beginExpand and beginUnExpand run in showWin and closeWin before the slide starts.
        /// onExpand and onUnExpand run from ProgressChanged once the form has reached its end
        /// position.
        /// </summary>
        public interface ExpandCallBack
        {
            void beginExpand();
            void onExpand();
            void onUnExpand();
            void beginUnExpand();
        }
        /// <summary>
        /// Callbacks run in the order they were registered. A callback added twice is called twice.
        /// </summary>
        private List<ExpandCallBack> expandCallBacks = new List<ExpandCallBack>();

        public ConnectPanel()
        {
            InitializeComponent();
            // Built once here and reused by every displayChange call, so the forwarding methods
            // below always reach the same instance.
            usbAndWirelessPanel = new UsbAndWirelessPanel();
        }

        public void showWin()
        {
            // Both checks are needed: status returns to "NULL" in ProgressChanged before the
            // cancelled worker has finished, so IsBusy can still be true for a short time after a
            // slide ends.
            if (this.status == "NULL" && !this.slideWorker.IsBusy)
            {
                if (expandCallBacks.Count > 0)
                {
                    foreach (ExpandCallBack expandCallBack in expandCallBacks)
                    {
                        expandCallBack.beginExpand();
                    }
                }

                // Recorded before any movement, so a caller checking right after showWin already
                // sees true.
                this.isExpand = true;

                this.status = "show";
                // Raises the form so it is not hidden behind other windows while it slides in.
                this.BringToFront();
                if (!this.slideWorker.IsBusy)
                {
                    this.slideWorker.RunWorkerAsync();
                }
            }
        }

        public void closeWin()
        {
            if (this.status == "NULL" && !this.slideWorker.IsBusy)
            {
                if (expandCallBacks.Count > 0)
                {
                    foreach (ExpandCallBack expandCallBack in expandCallBacks)
                    {
                        expandCallBack.beginUnExpand();
                    }
                }

                // Cleared at the start of the close slide, mirroring showWin.
                this.isExpand = false;

                this.status = "close";
                this.BringToFront();
                if (!this.slideWorker.IsBusy)
                {
                    this.slideWorker.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// This must run before showWin or closeWin, because the worker has no work or progress
        /// handlers until now. The form slides horizontally between startLocation (hidden) and
        /// Endlocation (shown), and y stays at topMargin, which is 0.
        /// </summary>
        public void initAnimationPara(int startLocation, int Endlocation)
        {
            topMargin = 0;
            beginPos = startLocation;
            finalPos = Endlocation;
            this.Location = new System.Drawing.Point(beginPos, topMargin);
            slideWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker_DoWork);
            slideWorker.WorkerReportsProgress = true;
            slideWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorker_ProgressChanged);
            slideWorker.WorkerSupportsCancellation = true;
        }
        private void BackgroundWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {

            // Runs on the UI thread, which is why Location is set here and not in DoWork. Progress
            // i moves the form 1000*i pixels: with beginPos 1500 and finalPos 1136, i=0 leaves it
            // at 1500, and i=1 gives 500, which is clamped to 1136 and ends the slide.
            int offset = e.ProgressPercentage * 1000;
            if (this.status == "show")
            {
                // The shown position is further left than beginPos, so showing subtracts the
                // offset and the test is x <= finalPos.
                int x = this.beginPos - offset;
                if (x <= this.finalPos)
                {
                    this.Location = new System.Drawing.Point(this.finalPos, this.topMargin);
                    this.status = "NULL";
                    // Stops the DoWork loop. Reports already queued still arrive, but status is
                    // now "NULL" and matches neither branch, so they do nothing.
                    this.slideWorker.CancelAsync();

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
                    this.Location = new System.Drawing.Point(x, this.topMargin);
                    return;
                }
            }
            else if (this.status == "close")
            {
                // Closing moves right from finalPos back toward beginPos. With 1136 and 1500, i=1
                // gives 2136, which is clamped to 1500.
                int x = this.finalPos + offset;
                if (x >= this.beginPos)
                {
                    this.Location = new System.Drawing.Point(this.beginPos, this.topMargin);
                    this.status = "NULL";
                    this.slideWorker.CancelAsync();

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
                    this.Location = new System.Drawing.Point(x, this.topMargin);
                }
            }
        }

        /// <summary>
        /// Designer handler for the strip button on the left edge. It closes the panel the same way
        /// panelUnExpand does.
        /// </summary>
        public void on_closeButton_clicked(object sender, EventArgs e)
        {
            panelUnExpand();
        }

        private void BackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;
            // The loop is capped at 500 reports. Normally it ends early through
            // CancellationPending, once ProgressChanged has clamped the form and called
            // CancelAsync.
            for (int i = 0; i < 500; i++)
            {
                // ReportProgress posts the handler to the UI thread and does not wait for it, so
                // several reports can be queued before cancellation is seen.
                worker.ReportProgress(i);
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        public void registerExpanCallBack(ExpandCallBack expandCallBack)
        {
            this.expandCallBacks.Add(expandCallBack);
        }

        public void displayChange(Utils.ConnectDeviceType deviceType)
        {
            // Clearing first keeps one copy of the hosted panel, since it is re-added on every
            // call.
            this.actualConnectPanel.Controls.Clear();
            // A form must have TopLevel set to false before it can be added as a child control, so
            // this comes before the Add.
            this.usbAndWirelessPanel.TopLevel = false;
            this.actualConnectPanel.Controls.Add(this.usbAndWirelessPanel);
            this.usbAndWirelessPanel.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.usbAndWirelessPanel.Dock = DockStyle.Fill;
            this.usbAndWirelessPanel.setNotice(deviceType);
            this.usbAndWirelessPanel.Show();
        }
        
        public void panelUnExpand()
        {
            // The spinner is stopped even when closeWin drops the request because a slide is
            // already running.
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
