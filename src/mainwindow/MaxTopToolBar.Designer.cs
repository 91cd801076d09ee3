using System.Windows.Forms;
using SmartCastStudio.Properties;

namespace SmartCastStudio.velvilix.mainwindow
{
    partial class MaxTopToolBar
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MaxTopToolBar));
            this.topManuPanel = new System.Windows.Forms.Panel();
            this.logoPanel = new System.Windows.Forms.Panel();
            this.logoTitle = new System.Windows.Forms.Label();
            this.logoPicture = new System.Windows.Forms.PictureBox();
            this.usbConnectPanel = new System.Windows.Forms.PictureBox();
            this.menuPanel = new System.Windows.Forms.Panel();
            this.anchorButton = new System.Windows.Forms.Button();
            this.smallButton = new System.Windows.Forms.Button();
            this.maxButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.topManuPanel.SuspendLayout();
            this.logoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.usbConnectPanel)).BeginInit();
            this.menuPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // topManuPanel
            // 
            this.topManuPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.topManuPanel.Controls.Add(this.logoPanel);
            this.topManuPanel.Controls.Add(this.usbConnectPanel);
            this.topManuPanel.Controls.Add(this.menuPanel);
            resources.ApplyResources(this.topManuPanel, "topManuPanel");
            this.topManuPanel.Name = "topManuPanel";
            // 
            // logoPanel
            // 
            this.logoPanel.Controls.Add(this.logoTitle);
            this.logoPanel.Controls.Add(this.logoPicture);
            resources.ApplyResources(this.logoPanel, "logoPanel");
            this.logoPanel.Name = "logoPanel";
            // 
            // logoTitle
            // 
            resources.ApplyResources(this.logoTitle, "logoTitle");
            this.logoTitle.ForeColor = System.Drawing.Color.White;
            this.logoTitle.Name = "logoTitle";
            // 
            // logoPicture
            // 
            this.logoPicture.BackgroundImage = global::SmartCastStudio.Properties.Resources.logo;
            resources.ApplyResources(this.logoPicture, "logoPicture");
            this.logoPicture.Name = "logoPicture";
            this.logoPicture.TabStop = false;
            // 
            // usbConnectPanel
            // 
            this.usbConnectPanel.BackgroundImage = global::SmartCastStudio.Properties.Resources.usb2_0;
            resources.ApplyResources(this.usbConnectPanel, "usbConnectPanel");
            this.usbConnectPanel.Name = "usbConnectPanel";
            this.usbConnectPanel.TabStop = false;
            // 
            // menuPanel
            // 
            resources.ApplyResources(this.menuPanel, "menuPanel");
            this.menuPanel.Controls.Add(this.anchorButton);
            this.menuPanel.Controls.Add(this.smallButton);
            this.menuPanel.Controls.Add(this.maxButton);
            this.menuPanel.Controls.Add(this.closeButton);
            this.menuPanel.Name = "menuPanel";
            // 
            // anchorButton
            // 
            this.anchorButton.FlatAppearance.BorderSize = 0;
            this.anchorButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.anchorButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            resources.ApplyResources(this.anchorButton, "anchorButton");
            this.anchorButton.Image = global::SmartCastStudio.Properties.Resources.scale_big_window;
            this.anchorButton.Name = "anchorButton";
            this.anchorButton.UseVisualStyleBackColor = true;
            this.anchorButton.Click += new System.EventHandler(this.anchorButton_Click);
            // 
            // smallButton
            // 
            this.smallButton.FlatAppearance.BorderSize = 0;
            this.smallButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.smallButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            resources.ApplyResources(this.smallButton, "smallButton");
            this.smallButton.Image = global::SmartCastStudio.Properties.Resources.min_window;
            this.smallButton.Name = "smallButton";
            this.smallButton.UseVisualStyleBackColor = true;
            this.smallButton.Click += new System.EventHandler(this.smallButton_Click);
            // 
            // maxButton
            // 
            this.maxButton.FlatAppearance.BorderSize = 0;
            this.maxButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.maxButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            resources.ApplyResources(this.maxButton, "maxButton");
            this.maxButton.Image = global::SmartCastStudio.Properties.Resources.max_window;
            this.maxButton.Name = "maxButton";
            this.maxButton.UseVisualStyleBackColor = true;
            this.maxButton.Click += new System.EventHandler(this.maxButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.FlatAppearance.BorderSize = 0;
            this.closeButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.closeButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.ForeColor = System.Drawing.Color.Transparent;
            this.closeButton.Image = global::SmartCastStudio.Properties.Resources.close;
            this.closeButton.Name = "closeButton";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // MaxTopToolBar
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.Controls.Add(this.topManuPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MaxTopToolBar";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.topManuPanel.ResumeLayout(false);
            this.topManuPanel.PerformLayout();
            this.logoPanel.ResumeLayout(false);
            this.logoPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.usbConnectPanel)).EndInit();
            this.menuPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel topManuPanel;
        private System.Windows.Forms.Panel menuPanel;
        private System.Windows.Forms.Button anchorButton;
        private System.Windows.Forms.Button smallButton;
        private System.Windows.Forms.Button maxButton;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Panel logoPanel;
        private System.Windows.Forms.Label logoTitle;
        private System.Windows.Forms.PictureBox logoPicture;
        private PictureBox usbConnectPanel;
    }
}
