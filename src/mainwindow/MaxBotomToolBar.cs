using SmartCastStudio.velvilix.commonutil;
using SmartCastStudio.velvilix.rmevent;
using SmartCastStudio.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmartCastStudio.velvilix.mainwindow
{
	public partial class MaxBotomToolBar : BaseForm
	{
		#region 成员初始化区
		/// <summary>
		/// Null-checked on every click; the bar still posts its EventBus event without it.
		/// </summary>
		private SmartCastStudio mSmartCastStudio;

		private bool isNormal = true;//true表示正常状态，false表示有状态的照片
		private System.Timers.Timer recordingTimer = new System.Timers.Timer();
		#endregion
		#region 构造函数模块
		public MaxBotomToolBar(SmartCastStudio SmartCastStudio)
		{
			//This Function inititalize Windows Infrastructure
			InitializeComponent();

			this.DoubleBuffered = true;
			SetStyle(
				ControlStyles.UserPaint
				| ControlStyles.ResizeRedraw
				| ControlStyles.SupportsTransparentBackColor
				| ControlStyles.AllPaintingInWmPaint
				| ControlStyles.OptimizedDoubleBuffer, true
			);

			this.mSmartCastStudio = SmartCastStudio;
			// System.Timers.Timer raises Elapsed on a thread-pool thread, so the handler hands the
			// icon change to the UI thread.
			recordingTimer.Elapsed += new System.Timers.ElapsedEventHandler(recordTimerEvent);
			// Each tick swaps the record icon: one full blink per second.
			recordingTimer.Interval = 500;
			recordingTimer.AutoReset = true;
			NeedShowShadow = false;
		}

		private void screenDimButton_Click(object sender, EventArgs e)
		{
			if (this.mSmartCastStudio != null)
			{
				this.mSmartCastStudio.screenDimButton_Click(sender, e);
			}

			// The setting still holds the state from before the request, so the button shows the
			// state just asked for; updateAODSetting puts it right once the phone reports.
			if (!SettingConfig.isScreenDimOff())
			{
				screenDimButton.Image = Resources.screendim_on;
				screenDimButton.Text = ResourceCulture.GetString("screendim_on");
			}
			else
			{
				screenDimButton.Image = Resources.screendim_off;
				screenDimButton.Text = ResourceCulture.GetString("screendim_off");
			}
		}

		private void recentButton_Click(object sender, EventArgs e)
		{
			if (this.mSmartCastStudio != null)
			{
				this.mSmartCastStudio.recentButton_Click(sender, e);
			}
			EventBus.instance.notify(EventBus.EventType.RECENT);
		}

		private void homeButton_Click(object sender, EventArgs e)
		{
			if (this.mSmartCastStudio != null)
			{
				this.mSmartCastStudio.homeButton_Click(sender, e);
			}
			EventBus.instance.notify(EventBus.EventType.HOME);
		}

		private void backButton_Click(object sender, EventArgs e)
		{
			if (this.mSmartCastStudio != null)
			{
				this.mSmartCastStudio.backButton_Click(sender, e);
			}
			EventBus.instance.notify(EventBus.EventType.BACK);
		}

		private void settingVerticalButton_Click(object sender, EventArgs e)
		{
			if (this.mSmartCastStudio != null)
			{
				this.mSmartCastStudio.settingVerticalButton_Click(sender, e);
			}
			EventBus.instance.notify(EventBus.EventType.SETTING);
		}
		private void settingMoreButton_Click(object sender, EventArgs e)
		{
			if (this.mSmartCastStudio != null)
			{
				this.mSmartCastStudio.settingMoreButton_Click(sender, e);
			}
			EventBus.instance.notify(EventBus.EventType.SETTING);
		}

		private void videoPath_Click(object sender, EventArgs e)
		{
			if (this.mSmartCastStudio != null)
			{
				this.mSmartCastStudio.videoPath_Click(sender, e);
			}
		}

		private void videoRecord_Click(object sender, EventArgs e)
		{
			if (this.mSmartCastStudio != null)
			{
				this.mSmartCastStudio.videoRecord_Click(sender, e);
			}
			// Read after the main window toggled it; that handler starts only the vertical panel's
			// animation, so this bar starts its own here.
			if (SettingConfig.isRecoding())
			{
				startVideoRecordAnimation();
			}
			else
			{
				stopVideoRecordAnimation();
			}
		}

		private void keyboardButton_Click(object sender, EventArgs e)
		{
			LoggerUtils.Debug("keyboardButton_Click");
			if (this.mSmartCastStudio != null)
			{
				this.mSmartCastStudio.keyboardButton_Click(sender, e);
			}
		}

		private void settingButton_Click(object sender, EventArgs e)
		{
			LoggerUtils.Info("settingButton_Click");
			if (this.mSmartCastStudio != null)
			{
				this.mSmartCastStudio.settingButton_Click(sender, e);
			}
		}
		#endregion

		public void ShowMaxBottomBar()
		{
			//全屏按钮控件和屏幕方向切换控件
			screenDimButton.Location = new Point(16, 0);
			screenDimButton.Size = new Size(100, 48);
			//导航控件

			navigationPanel.Location = new Point((Utils.computerScreenSize().Width - navigationPanel.Width) / 2, 0);
			//设置控件
			settingPanel.Size = new Size(150, settingPanel.Height);
			keyboardButton.Show();
			// The two buttons share the 150-px panel side by side, 75 px each.
			keyboardButton.Size = new Size(settingPanel.Size.Width / 2, settingPanel.Size.Height);
			keyboardButton.Location = new Point(0, 0);
			settingButton.Location = new Point(keyboardButton.Width, 0);
			settingButton.Size = new Size(settingPanel.Size.Width / 2, settingPanel.Size.Height);
			// 14 px from the right edge: 1920 - 150 - 14 = 1756.
			settingPanel.Location = new Point(Utils.computerScreenSize().Width - settingPanel.Width - 14, 0);
			//录制控件
			recordPanel.Location = new Point(Utils.computerScreenSize().Width - settingPanel.Width - recordPanel.Width - 60, 0);
			//菜单整体
			bottomMenuPanel.Size = new Size(Utils.computerScreenSize().Width, bottomMenuPanel.Height);
			bottomMenuPanel.Location = new Point(0, 0);

			// Here and in updateAODSetting the current state decides, unlike the click handler.
			if (SettingConfig.isScreenDimOff())
			{
				screenDimButton.Image = Resources.screendim_on;
				screenDimButton.Text = ResourceCulture.GetString("screendim_on");
			}
			else
			{
				screenDimButton.Image = Resources.screendim_off;
				screenDimButton.Text = ResourceCulture.GetString("screendim_off");
			}
			Show();
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			// Refit on each show and hide: screen-wide at the bottom, e.g. screen height 1080 and
			// bar 48 give y 1032.
			Size = bottomMenuPanel.Size;
			Location = new Point(0, Utils.computerScreenSize().Height - bottomMenuPanel.Height);
			if (this.Visible)
			{
				// A recording that ran while the bar was hidden blinks again once it shows.
				if (SettingConfig.isRecoding())
				{
					startVideoRecordAnimation();
				}
				else
				{
					stopVideoRecordAnimation();
				}
			}
			else
			{
				stopVideoRecordAnimation();
			}
		}

		#region 定时器设计
		public void recordTimerEvent(Object sender, System.Timers.ElapsedEventArgs e)
		{
			// A tick already under way when the animation stops leaves the icon as stop set it.
			lock (recordingTimer)
			{
				if (!recordingTimer.Enabled) return;
				isNormal = !isNormal;
			}
			// Controls are touched only on the UI thread.
			BeginInvoke((MethodInvoker)updatLoadingImage);
		}

		// 更新加载动画
		private void updatLoadingImage()
		{
			videoRecord.Image = isNormal ? Resources.video_icon : Resources.video_recording;
		}

		public void startVideoRecordAnimation()
		{
			// isNormal is left as it is; the first swap comes after 500 ms.
			recordingTimer.Start();
		}

		public void stopVideoRecordAnimation()
		{
			lock (recordingTimer)
			{
				isNormal = true;
				recordingTimer.Stop();
			}
			// Skipped while hidden; the next OnVisibleChanged sets the icon again.
			if (Visible)
			{
				BeginInvoke((MethodInvoker)updatLoadingImage);
			}
		}
		#endregion

		public void updateAODSetting()
		{
			if (SettingConfig.isScreenDimOff())
			{
				screenDimButton.Image = Resources.screendim_on;
				screenDimButton.Text = ResourceCulture.GetString("screendim_on");
			}
			else
			{
				screenDimButton.Image = Resources.screendim_off;
				screenDimButton.Text = ResourceCulture.GetString("screendim_off");
			}
		}
	}
}
