/*
 * A borderless overlay whose three buttons forward their clicks to the SmartCastStudio window
 * passed to the constructor. It sizes itself to its inner panel and pins itself near that window's
 * bottom-right corner whenever it becomes visible or moveVideoPosition is called. A 500 ms
 * repeating timer toggles isNormal and posts an icon swap to the UI thread, so the record button
 * blinks; stopVideoRecordAnimation restores the plain icon.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SmartCastStudio.velvilix.commonutil;

namespace SmartCastStudio.velvilix.mainwindow
{
	public partial class SettingVerticalPanel : BaseForm
	{
		private SmartCastStudio SmartCastStudio;

		private bool isNormal = true;

		private System.Timers.Timer recordingTimer = new System.Timers.Timer();

		public SettingVerticalPanel()
		{
			InitializeComponent();

			SetStyle(ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);

			recordingTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.recordTimerEvent); //到达时间的时候执行事件；
			recordingTimer.Interval = 500;//设置计时间隔
			recordingTimer.AutoReset = true;//设置一直计时

			NeedShowShadow = false;
			Move = false;
		}

		public SettingVerticalPanel(SmartCastStudio galbeVo)
            : this()
		{
			this.SmartCastStudio = galbeVo;

		}
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			Size = verticalSettingPanel.Size;
			// Places the panel 3 px in from the owner's right edge, with its bottom 48 px above
			// the owner's bottom. This needs the owner constructor, because the parameterless one
			// leaves SmartCastStudio null.
			Location = new Point(this.SmartCastStudio.Right - this.Width - 3, this.SmartCastStudio.Bottom - 48 - this.Height);
			recordButton.Image = SettingConfig.isRecoding() ? Properties.Resources.video_recording : Properties.Resources.video_icon;
			this.BringToFront();
		}

        public void moveVideoPosition()
        {
            Location = new Point(this.SmartCastStudio.Right - this.Width - 3, this.SmartCastStudio.Bottom - 48 - this.Height);
            this.BringToFront();
        }

		private void recordFolderbutton_Click(object sender, EventArgs e)
		{
			if (this.SmartCastStudio != null)
			{
				this.SmartCastStudio.videoPath_Click(sender, e);
			}
		}

		private void recordButton_Click(object sender, EventArgs e)
		{
			if (this.SmartCastStudio != null)
			{
				this.SmartCastStudio.videoRecord_Click(sender, e);
			}
		}

		private void keyboardButton_Click(object sender, EventArgs e)
		{
			LoggerUtils.Debug("keyboardButton_Click12");
			if (this.SmartCastStudio != null)
			{
				this.SmartCastStudio.keyboardButton_Click(sender, e);
			}
		}

		/// <summary>
		/// This handler runs off the UI thread, so the flag flips under the lock and the image
		/// change is posted through BeginInvoke.
		/// </summary>
		public void recordTimerEvent(object sender, System.Timers.ElapsedEventArgs e)
		{
			// A tick already under way when the animation stops leaves the icon as stop set it.
			lock (recordingTimer)
			{
				if (!recordingTimer.Enabled) return;
				isNormal = !isNormal;
			}
			this.BeginInvoke((MethodInvoker)(updatLoadingImage));
		}

		private void updatLoadingImage()
		{
			recordButton.Image = isNormal ? Properties.Resources.video_icon : Properties.Resources.video_recording;
		}

		public void startVideoRecordAnimation()
		{
			recordingTimer.Start();
		}

		public void stopVideoRecordAnimation()
		{
			// isNormal is reset under the same lock, so a later tick sees the timer disabled and
			// cannot flip the icon back.
			lock (recordingTimer)
			{
				isNormal = true;
				recordingTimer.Stop();
			}
			// A hidden panel skips the update, because OnVisibleChanged sets the icon from
			// SettingConfig when it is shown again.
			if (Visible)
			{
				this.BeginInvoke((MethodInvoker)(updatLoadingImage));
			}
		}

		private void SettingVerticalPanel_Load(object sender, EventArgs e)
		{
			ShowInTaskbar = false;
		}
	}
}
