using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using SmartCastStudio.velvilix.commonutil;
using SmartCastStudio.Properties;

namespace SmartCastStudio.velvilix.mainwindow
{
    partial class MaxBotomToolBar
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
            if (disposing)
            {
                recordingTimer.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MaxBotomToolBar));
            this.bottomMenuPanel = new System.Windows.Forms.Panel();
            this.screenDimButton = new System.Windows.Forms.Button();
            this.navigationPanel = new System.Windows.Forms.Panel();
            this.backButton = new System.Windows.Forms.Button();
            this.homeButton = new System.Windows.Forms.Button();
            this.recentButton = new System.Windows.Forms.Button();
            this.settingPanel = new System.Windows.Forms.Panel();
            this.keyboardButton = new System.Windows.Forms.Button();
            this.settingButton = new System.Windows.Forms.Button();
            this.recordPanel = new System.Windows.Forms.Panel();
            this.videoRecord = new System.Windows.Forms.Button();
            this.videoPath = new System.Windows.Forms.Button();
            this.bottomMenuPanel.SuspendLayout();
            this.navigationPanel.SuspendLayout();
            this.settingPanel.SuspendLayout();
            this.recordPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mShadow
            // 
            resources.ApplyResources(this.mShadow, "mShadow");
            // 
            // bottomMenuPanel
            // 
            resources.ApplyResources(this.bottomMenuPanel, "bottomMenuPanel");
            this.bottomMenuPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.bottomMenuPanel.Controls.Add(this.screenDimButton);
            this.bottomMenuPanel.Controls.Add(this.navigationPanel);
            this.bottomMenuPanel.Controls.Add(this.settingPanel);
            this.bottomMenuPanel.Controls.Add(this.recordPanel);
            this.bottomMenuPanel.Name = "bottomMenuPanel";
            // 
            // screenDimButton
            // 
            resources.ApplyResources(this.screenDimButton, "screenDimButton");
            this.screenDimButton.FlatAppearance.BorderSize = 0;
            this.screenDimButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.screenDimButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.screenDimButton.ForeColor = System.Drawing.Color.White;
            this.screenDimButton.Image = global::SmartCastStudio.Properties.Resources.screendim_on;
            this.screenDimButton.Name = "screenDimButton";
            this.screenDimButton.UseVisualStyleBackColor = true;
            this.screenDimButton.Click += new System.EventHandler(this.screenDimButton_Click);
            // 
            // navigationPanel
            // 
            resources.ApplyResources(this.navigationPanel, "navigationPanel");
            this.navigationPanel.Controls.Add(this.backButton);
            this.navigationPanel.Controls.Add(this.homeButton);
            this.navigationPanel.Controls.Add(this.recentButton);
            this.navigationPanel.Name = "navigationPanel";
            // 
            // backButton
            // 
            resources.ApplyResources(this.backButton, "backButton");
            this.backButton.FlatAppearance.BorderSize = 0;
            this.backButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.backButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.backButton.Image = global::SmartCastStudio.Properties.Resources.back;
            this.backButton.Name = "backButton";
            this.backButton.UseVisualStyleBackColor = true;
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // homeButton
            // 
            resources.ApplyResources(this.homeButton, "homeButton");
            this.homeButton.FlatAppearance.BorderSize = 0;
            this.homeButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.homeButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.homeButton.Image = global::SmartCastStudio.Properties.Resources.home;
            this.homeButton.Name = "homeButton";
            this.homeButton.UseVisualStyleBackColor = true;
            this.homeButton.Click += new System.EventHandler(this.homeButton_Click);
            // 
            // recentButton
            // 
            resources.ApplyResources(this.recentButton, "recentButton");
            this.recentButton.FlatAppearance.BorderSize = 0;
            this.recentButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.recentButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.recentButton.Image = global::SmartCastStudio.Properties.Resources.recent;
            this.recentButton.Name = "recentButton";
            this.recentButton.UseVisualStyleBackColor = true;
            this.recentButton.Click += new System.EventHandler(this.recentButton_Click);
            // 
            // settingPanel
            // 
            resources.ApplyResources(this.settingPanel, "settingPanel");
            this.settingPanel.Controls.Add(this.keyboardButton);
            this.settingPanel.Controls.Add(this.settingButton);
            this.settingPanel.Name = "settingPanel";
            // 
            // keyboardButton
            // 
            resources.ApplyResources(this.keyboardButton, "keyboardButton");
            this.keyboardButton.FlatAppearance.BorderSize = 0;
            this.keyboardButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.keyboardButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.keyboardButton.ForeColor = System.Drawing.Color.White;
            this.keyboardButton.Image = global::SmartCastStudio.Properties.Resources.keyboard;
            this.keyboardButton.Name = "keyboardButton";
            this.keyboardButton.UseVisualStyleBackColor = true;
            this.keyboardButton.Click += new System.EventHandler(this.keyboardButton_Click);
            // 
            // settingButton
            // 
            resources.ApplyResources(this.settingButton, "settingButton");
            this.settingButton.FlatAppearance.BorderSize = 0;
            this.settingButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.settingButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.settingButton.ForeColor = System.Drawing.Color.White;
            this.settingButton.Image = global::SmartCastStudio.Properties.Resources.settings;
            this.settingButton.Name = "settingButton";
            this.settingButton.UseVisualStyleBackColor = true;
            this.settingButton.Click += new System.EventHandler(this.settingButton_Click);
            // 
            // recordPanel
            // 
            resources.ApplyResources(this.recordPanel, "recordPanel");
            this.recordPanel.Controls.Add(this.videoRecord);
            this.recordPanel.Controls.Add(this.videoPath);
            this.recordPanel.Name = "recordPanel";
            // 
            // videoRecord
            // 
            resources.ApplyResources(this.videoRecord, "videoRecord");
            this.videoRecord.FlatAppearance.BorderSize = 0;
            this.videoRecord.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.videoRecord.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.videoRecord.Image = global::SmartCastStudio.Properties.Resources.video_icon;
            this.videoRecord.Name = "videoRecord";
            this.videoRecord.UseVisualStyleBackColor = true;
            this.videoRecord.Click += new System.EventHandler(this.videoRecord_Click);
            // 
            // videoPath
            // 
            resources.ApplyResources(this.videoPath, "videoPath");
            this.videoPath.FlatAppearance.BorderSize = 0;
            this.videoPath.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.videoPath.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.videoPath.Image = global::SmartCastStudio.Properties.Resources.record_folder;
            this.videoPath.Name = "videoPath";
            this.videoPath.UseVisualStyleBackColor = true;
            this.videoPath.Click += new System.EventHandler(this.videoPath_Click);
            // 
            // MaxBotomToolBar
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.Controls.Add(this.bottomMenuPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MaxBotomToolBar";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.bottomMenuPanel.ResumeLayout(false);
            this.navigationPanel.ResumeLayout(false);
            this.settingPanel.ResumeLayout(false);
            this.recordPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel bottomMenuPanel;
        private Button screenDimButton;
        private System.Windows.Forms.Panel navigationPanel;
        private System.Windows.Forms.Button backButton;
        private System.Windows.Forms.Button homeButton;
        private System.Windows.Forms.Button recentButton;
        private System.Windows.Forms.Panel settingPanel;
        private System.Windows.Forms.Button keyboardButton;
        private System.Windows.Forms.Button settingButton;
        private System.Windows.Forms.Panel recordPanel;
        private System.Windows.Forms.Button videoRecord;
        private Button videoPath;
    }
}
