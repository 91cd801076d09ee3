namespace SmartCastStudio.velvilix.mainwindow
{
	partial class SettingVerticalPanel
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			if (disposing)
			{
				recordingTimer.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// 设计器支持所需的方法 - 不要修改
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingVerticalPanel));
			this.verticalSettingPanel = new System.Windows.Forms.Panel();
			this.verticalSettingTablePanel = new System.Windows.Forms.TableLayoutPanel();
			this.recordFolderbutton = new System.Windows.Forms.Button();
			this.recordButton = new System.Windows.Forms.Button();
			this.keyboardButton = new System.Windows.Forms.Button();
			this.verticalSettingPanel.SuspendLayout();
			this.verticalSettingTablePanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// verticalSettingPanel
			// 
			this.verticalSettingPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(47)))), ((int)(((byte)(47)))));
			this.verticalSettingPanel.Controls.Add(this.verticalSettingTablePanel);
			resources.ApplyResources(this.verticalSettingPanel, "verticalSettingPanel");
			this.verticalSettingPanel.Name = "verticalSettingPanel";
			// 
			// verticalSettingTablePanel
			// 
			resources.ApplyResources(this.verticalSettingTablePanel, "verticalSettingTablePanel");
			this.verticalSettingTablePanel.Controls.Add(this.recordFolderbutton, 0, 0);
			this.verticalSettingTablePanel.Controls.Add(this.recordButton, 0, 1);
			this.verticalSettingTablePanel.Controls.Add(this.keyboardButton, 0, 2);
			this.verticalSettingTablePanel.Name = "verticalSettingTablePanel";
			// 
			// recordFolderbutton
			// 
			resources.ApplyResources(this.recordFolderbutton, "recordFolderbutton");
			this.recordFolderbutton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(23)))), ((int)(((byte)(23)))));
			this.recordFolderbutton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(29)))), ((int)(((byte)(29)))));
			this.recordFolderbutton.FlatAppearance.BorderSize = 0;
			this.recordFolderbutton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
			this.recordFolderbutton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
			this.recordFolderbutton.Image = global::SmartCastStudio.Properties.Resources.record_folder;
			this.recordFolderbutton.Name = "recordFolderbutton";
			this.recordFolderbutton.UseVisualStyleBackColor = false;
			this.recordFolderbutton.Click += new System.EventHandler(this.recordFolderbutton_Click);
			// 
			// recordButton
			// 
			this.recordButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(23)))), ((int)(((byte)(23)))));
			this.recordButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(29)))), ((int)(((byte)(29)))));
			this.recordButton.FlatAppearance.BorderSize = 0;
			this.recordButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
			this.recordButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
			resources.ApplyResources(this.recordButton, "recordButton");
			this.recordButton.Image = global::SmartCastStudio.Properties.Resources.video_icon;
			this.recordButton.Name = "recordButton";
			this.recordButton.UseVisualStyleBackColor = false;
			this.recordButton.Click += new System.EventHandler(this.recordButton_Click);
			// 
			// keyboardButton
			// 
			this.keyboardButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(23)))), ((int)(((byte)(23)))));
			this.keyboardButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(29)))), ((int)(((byte)(29)))));
			this.keyboardButton.FlatAppearance.BorderSize = 0;
			this.keyboardButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
			this.keyboardButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
			resources.ApplyResources(this.keyboardButton, "keyboardButton");
			this.keyboardButton.Image = global::SmartCastStudio.Properties.Resources.keyboard;
			this.keyboardButton.Name = "keyboardButton";
			this.keyboardButton.UseVisualStyleBackColor = false;
			this.keyboardButton.Click += new System.EventHandler(this.keyboardButton_Click);
			// 
			// SettingVerticalPanel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
			this.Controls.Add(this.verticalSettingPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "SettingVerticalPanel";
			this.Load += new System.EventHandler(this.SettingVerticalPanel_Load);
			this.verticalSettingPanel.ResumeLayout(false);
			this.verticalSettingTablePanel.ResumeLayout(false);
			this.verticalSettingTablePanel.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel verticalSettingPanel;
		private System.Windows.Forms.TableLayoutPanel verticalSettingTablePanel;
		private System.Windows.Forms.Button recordFolderbutton;
		private System.Windows.Forms.Button recordButton;
		private System.Windows.Forms.Button keyboardButton;
	}
}
