namespace SmartCastStudio.velvilix.settingwindow
{
    partial class AboutAppSetting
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
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutAppSetting));
            this.versionNotice = new System.Windows.Forms.Label();
            this.versionName = new System.Windows.Forms.Label();
            this.logoNotice = new System.Windows.Forms.PictureBox();
            this.spliteLine = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.updateButton = new velvilix.commonui.NRoundButton();
            ((System.ComponentModel.ISupportInitialize)(this.logoNotice)).BeginInit();
            this.SuspendLayout();
            // 
            // versionNotice
            // 
            resources.ApplyResources(this.versionNotice, "versionNotice");
            this.versionNotice.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(175)))), ((int)(((byte)(175)))));
            this.versionNotice.Name = "versionNotice";
            // 
            // versionName
            // 
            resources.ApplyResources(this.versionName, "versionName");
            this.versionName.ForeColor = System.Drawing.Color.White;
            this.versionName.Name = "versionName";
            // 
            // logoNotice
            // 
            resources.ApplyResources(this.logoNotice, "logoNotice");
            this.logoNotice.BackColor = System.Drawing.Color.Transparent;
            this.logoNotice.BackgroundImage = global::SmartCastStudio.Properties.Resources.logo;
            this.logoNotice.Cursor = System.Windows.Forms.Cursors.Default;
            this.logoNotice.Name = "logoNotice";
            this.logoNotice.TabStop = false;
            // 
            // spliteLine
            // 
            resources.ApplyResources(this.spliteLine, "spliteLine");
            this.spliteLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(63)))), ((int)(((byte)(63)))));
            this.spliteLine.Name = "spliteLine";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Name = "label1";
            // 
            // updateButton
            // 
            resources.ApplyResources(this.updateButton, "updateButton");
            this.updateButton.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(135)))), ((int)(((byte)(247)))));
            this.updateButton.ButtonState = velvilix.commonui.ButtonState.Normal;
            this.updateButton.ForeColor = System.Drawing.Color.White;
            this.updateButton.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(161)))), ((int)(((byte)(224)))));
            this.updateButton.ImageWidth = 18;
            this.updateButton.Name = "updateButton";
            this.updateButton.PressedColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(161)))), ((int)(((byte)(224)))));
            this.updateButton.Radius = 35;
            this.updateButton.RoundStyle = Gdi.RoundStyle.All;
            this.updateButton.UseVisualStyleBackColor = true;
            this.updateButton.Click += new System.EventHandler(this.updateButton_Click);
            // 
            // AboutAppSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.updateButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.spliteLine);
            this.Controls.Add(this.versionName);
            this.Controls.Add(this.versionNotice);
            this.Controls.Add(this.logoNotice);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "AboutAppSetting";
            this.Opacity = 0D;
            this.Load += new System.EventHandler(this.AboutAppSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.logoNotice)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.PictureBox logoNotice;
        private System.Windows.Forms.Label versionNotice;
        private System.Windows.Forms.Label versionName;
        private System.Windows.Forms.Panel spliteLine;
        private System.Windows.Forms.Label label1;
        private commonui.NRoundButton updateButton;
    }
}
