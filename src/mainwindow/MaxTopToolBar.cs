using SmartCastStudio.Properties;
using System;
using System.Windows.Forms;
using SmartCastStudio.velvilix.commonutil;
using SmartCastStudio.velvilix.wirelesshelper;
using System.Drawing;

namespace SmartCastStudio.velvilix.mainwindow
{
	public partial class MaxTopToolBar : BaseForm
	{
		#region 成员初始化区
		private SmartCastStudio mSmartCastStudio;
		#endregion

		#region 构造函数模块
		public MaxTopToolBar(SmartCastStudio SmartCastStudio)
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
			NeedShowShadow = false;
		}

		private void anchorButton_Click(object sender, EventArgs e)
		{
			if (this.mSmartCastStudio != null)
			{
				this.mSmartCastStudio.anchorButton_Click(sender, e);
			}
		}

		private void smallButton_Click(object sender, EventArgs e)
		{
			// Hidden first; the main window then leaves fullscreen, which hides it too, and
			// minimises.
			this.Hide();
			if (this.mSmartCastStudio != null)
			{
				this.mSmartCastStudio.smallButton_Click(sender, e);
			}

		}

		private void maxButton_Click(object sender, EventArgs e)
		{
			if (this.mSmartCastStudio != null)
			{
				this.mSmartCastStudio.maxButton_Click(sender, e);
			}
		}

		private void closeButton_Click(object sender, EventArgs e)
		{
			if (this.mSmartCastStudio != null)
			{
				this.mSmartCastStudio.closeButton_Click(sender, e);
			}
		}
		#endregion

		public void ShowMaxTopBar()
		{
			//logo控件
			logoPanel.Location = new Point((Utils.computerScreenSize().Width - logoPanel.Width) / 2, (topManuPanel.Height - logoPanel.Height) / 2);
			//操作菜单控件
			menuPanel.Location = new Point(Utils.computerScreenSize().Width - menuPanel.Width - 14, 0);
			//链接设备控件

			usbConnectPanel.Location = new Point(16, 12);
			//菜单整体
			topManuPanel.Size = new Size(Utils.computerScreenSize().Width, topManuPanel.Height);
			topManuPanel.Location = new Point(0, 0);
			// In fullscreen this button leaves it, hence the reset icon.
			maxButton.Image = Resources.reset_fullScreen;
			// Re-run from settingOptionChange when anchor mode changes, so the icon follows it.
			anchorButton.Image = SettingConfig.isAnchorMode() ? Resources.scale_window : Resources.scale_big_window;
			// A wireless connection has no USB link to show.
			if (SmartCastStudio.IS_WIRELESS)
			{
				usbConnectPanel.Visible = false;
			}
            else
            {
                //USB连接提示
                string type = SettingConfig.getUsbType();
                LoggerUtils.Info("ShowMaxTopBar onUsbTypeChange : " + type);
                Image image = GetUsbImage(type);
                if (image != null)
                {
                    usbConnectPanel.Visible = true;
                    usbConnectPanel.Image = image;
                }
                else
                {
                    usbConnectPanel.Visible = false;
                }
            }
            Show();
		}

        /// <summary>
        /// Matched by substring in either spelling; any other type, empty included, gives null and
        /// hides the panel.
        /// </summary>
        private Image GetUsbImage(string type)
        {
            if (type.Contains("USB20") || type.Contains("USB2.0"))
            {
                return Resources.usb2_0;
            }
            else if (type.Contains("USB30") || type.Contains("USB3.0"))
            {
                return Resources.usb3_0;
            }
            else if (type.Contains("USB31") || type.Contains("USB3.1"))
            {
                return Resources.usb3_1;
            }
            else {
                return null;
            }
        }

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			// Screen-wide at the top-left, refit on each visibility change.
			Size = topManuPanel.Size;
			Location = new Point(0, 0);
		}
    }
}
