/*
 * A borderless notice popup shows a warning icon, a title and a content text, then hides itself
 * after a set time. Callers fill the text, either through displayChange from a warning type using
 * localized resource strings or directly, may change the duration, and then call showNotice, which
 * starts the timer and shows the form. The timer's Elapsed runs on a worker thread, so its handler
 * stops the timer and marshals hideNotice back to the UI thread with BeginInvoke.
 */
using SmartCastStudio.velvilix.commonui;
using SmartCastStudio.velvilix.commonutil;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SmartCastStudio.velvilix.commonui
{
    public class PopWindow : BaseForm
    {
        private IContainer components;
        private System.Windows.Forms.PictureBox warningImage;
        private System.Windows.Forms.TableLayoutPanel noticeTablePanel;
        private System.Windows.Forms.Label noticeTitle;
        private System.Windows.Forms.Label noticeContent;
        private System.Timers.Timer showNoticeTimer = new System.Timers.Timer();

        public PopWindow()
        {
            this.InitializeComponent();
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            this.showNoticeTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.showNoticeTimer_Elapsed);
            this.showNoticeTimer.Interval = 3000.0;
            // AutoReset is true, but the handler stops the timer on its first tick, so each
            // showNotice causes a single hide.
            this.showNoticeTimer.AutoReset = true;
        }

        private void showNoticeTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            this.showNoticeTimer.Stop();
            // Hide must run on the form's own thread, because this handler runs on a thread-pool
            // thread.
            BeginInvoke(new MethodInvoker(this.hideNotice));
        }
        /// <summary>
        /// For any warning type other than these two, the current title and content stay unchanged.
        /// </summary>
        public void displayChange(Utils.WarningType warningType)
        {
            // 将warningType转换为相应的字符串消息
            if (warningType == Utils.WarningType.TYPE_WIRELESS_WARNING)
            {
                noticeTitle.Text = ResourceCulture.GetString("wireless_warning_title");
                noticeContent.Text = ResourceCulture.GetString("wireless_warning_content");
                return;
            }
            if (warningType == Utils.WarningType.TYPE_WIRED_WARNING)
            {
                noticeTitle.Text = ResourceCulture.GetString("wireled_warning_title");
                noticeContent.Text = ResourceCulture.GetString("wireled_warning_content");
            }

        }
        public void showNotice()
        {
            this.showNoticeTimer.Start();
            this.Show();
        }
        public void hideNotice()
        {
            this.Hide();
        }
        public void changeNoticeTitle(string title)
        {
            this.noticeTitle.Text = title;
        }
        public void changeNoticeContent(string info)
        {
            this.noticeContent.Text = info;
        }
        public void setNoticeTime(int milliseconds)
        {
            // The value must be positive, or the timer throws an ArgumentException. Setting it
            // while the timer runs restarts the countdown.
            this.showNoticeTimer.Interval = milliseconds;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            if (disposing)
            {
                // The timer was never added to components, so it has to be disposed separately
                // here.
                this.showNoticeTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout places the icon on the left and a one-column table to its right, with the
        /// title in the 35% row and the content in the 65% row.
        /// </summary>
        private void InitializeComponent()
        {
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PopWindow));
                this.warningImage = new System.Windows.Forms.PictureBox();
                this.noticeTablePanel = new System.Windows.Forms.TableLayoutPanel();
                this.noticeTitle = new System.Windows.Forms.Label();
                this.noticeContent = new System.Windows.Forms.Label();
                ((System.ComponentModel.ISupportInitialize)(this.warningImage)).BeginInit();
                this.noticeTablePanel.SuspendLayout();
                this.SuspendLayout();
                // 
                // warningImage
                // 
                this.warningImage.BackgroundImage = global::SmartCastStudio.Properties.Resources.waring;
                this.warningImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
                this.warningImage.Location = new System.Drawing.Point(12, 26);
                this.warningImage.Name = "warningImage";
                this.warningImage.Size = new System.Drawing.Size(45, 44);
                this.warningImage.TabIndex = 0;
                this.warningImage.TabStop = false;
                // 
                // noticeTablePanel
                // 
                this.noticeTablePanel.ColumnCount = 1;
                this.noticeTablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
                this.noticeTablePanel.Controls.Add(this.noticeTitle, 0, 0);
                this.noticeTablePanel.Controls.Add(this.noticeContent, 0, 1);
                this.noticeTablePanel.Location = new System.Drawing.Point(62, 8);
                this.noticeTablePanel.Margin = new System.Windows.Forms.Padding(0);
                this.noticeTablePanel.Name = "noticeTablePanel";
                this.noticeTablePanel.RowCount = 2;
                this.noticeTablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 35F));
                this.noticeTablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 65F));
                this.noticeTablePanel.Size = new System.Drawing.Size(160, 83);
                this.noticeTablePanel.TabIndex = 1;
                // 
                // noticeTitle
                // 
                this.noticeTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                this.noticeTitle.Location = new System.Drawing.Point(3, 0);
                this.noticeTitle.Name = "noticeTitle";
                this.noticeTitle.Size = new System.Drawing.Size(154, 25);
                this.noticeTitle.TabIndex = 0;
                this.noticeTitle.Text = "label1";
                this.noticeTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // noticeContent
                // 
                this.noticeContent.Dock = System.Windows.Forms.DockStyle.Top;
                this.noticeContent.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                this.noticeContent.Location = new System.Drawing.Point(0, 29);
                this.noticeContent.Margin = new System.Windows.Forms.Padding(0);
                this.noticeContent.Name = "noticeContent";
                this.noticeContent.Size = new System.Drawing.Size(160, 49);
                this.noticeContent.TabIndex = 1;
                this.noticeContent.Text = "label2";
                // 
                // PopWindow
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.ClientSize = new System.Drawing.Size(226, 98);
                this.Controls.Add(this.noticeTablePanel);
                this.Controls.Add(this.warningImage);
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
                this.Name = "PopWindow";
                this.Text = "PopWindow";
                ((System.ComponentModel.ISupportInitialize)(this.warningImage)).EndInit();
                this.noticeTablePanel.ResumeLayout(false);
                this.ResumeLayout(false);

        }
    }
}
