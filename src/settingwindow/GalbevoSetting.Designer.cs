namespace SmartCastStudio.velvilix.settingwindow
{
    partial class GalbevoSetting
    {      
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel contentPanel;
        private System.Windows.Forms.SplitContainer contentContainer;
        private System.Windows.Forms.Button operatorButton;
        private System.Windows.Forms.Button libButton;
        private System.Windows.Forms.Button recordButton;
        private System.Windows.Forms.Button normalButton;
        private System.Windows.Forms.Button aboutButton;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Label settingLabel;
        private System.Windows.Forms.Panel acturalSettingPanel;
        private System.Windows.Forms.Panel logoPanel;
        private System.Windows.Forms.Label logoTitle;
        private System.Windows.Forms.PictureBox logoPicture;
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GalbevoSetting));
            this.contentContainer = new System.Windows.Forms.SplitContainer();
            this.aboutButton = new System.Windows.Forms.Button();
            this.operatorButton = new System.Windows.Forms.Button();
            this.libButton = new System.Windows.Forms.Button();
            this.recordButton = new System.Windows.Forms.Button();
            this.normalButton = new System.Windows.Forms.Button();
            this.acturalSettingPanel = new System.Windows.Forms.Panel();
            this.contentPanel = new System.Windows.Forms.Panel();
            this.closeButton = new System.Windows.Forms.Button();
            this.settingLabel = new System.Windows.Forms.Label();
            this.logoPanel = new System.Windows.Forms.Panel();
            this.logoTitle = new System.Windows.Forms.Label();
            this.logoPicture = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.contentContainer)).BeginInit();
            this.contentContainer.Panel1.SuspendLayout();
            this.contentContainer.Panel2.SuspendLayout();
            this.contentContainer.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.logoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // contentContainer
            // 
            resources.ApplyResources(this.contentContainer, "contentContainer");
            this.contentContainer.BackColor = System.Drawing.Color.Transparent;
            this.contentContainer.Name = "contentContainer";
            // 
            // contentContainer.Panel1
            // 
            resources.ApplyResources(this.contentContainer.Panel1, "contentContainer.Panel1");
            this.contentContainer.Panel1.Controls.Add(this.aboutButton);
            this.contentContainer.Panel1.Controls.Add(this.operatorButton);
            this.contentContainer.Panel1.Controls.Add(this.libButton);
            this.contentContainer.Panel1.Controls.Add(this.recordButton);
            this.contentContainer.Panel1.Controls.Add(this.normalButton);
            // 
            // contentContainer.Panel2
            // 
            resources.ApplyResources(this.contentContainer.Panel2, "contentContainer.Panel2");
            this.contentContainer.Panel2.BackColor = System.Drawing.Color.Black;
            this.contentContainer.Panel2.Controls.Add(this.acturalSettingPanel);
            // 
            // aboutButton
            // 
            resources.ApplyResources(this.aboutButton, "aboutButton");
            this.aboutButton.BackgroundImage = global::SmartCastStudio.Properties.Resources.button_select_bg;
            this.aboutButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(29)))), ((int)(((byte)(29)))));
            this.aboutButton.FlatAppearance.BorderSize = 0;
            this.aboutButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(135)))), ((int)(((byte)(247)))));
            this.aboutButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(135)))), ((int)(((byte)(247)))));
            this.aboutButton.ForeColor = System.Drawing.Color.White;
            this.aboutButton.Image = global::SmartCastStudio.Properties.Resources.update_version;
            this.aboutButton.Name = "aboutButton";
            this.aboutButton.UseVisualStyleBackColor = true;
            this.aboutButton.Click += new System.EventHandler(this.aboutButton_Click);
            // 
            // operatorButton
            // 
            resources.ApplyResources(this.operatorButton, "operatorButton");
            this.operatorButton.BackgroundImage = global::SmartCastStudio.Properties.Resources.button_select_bg;
            this.operatorButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(29)))), ((int)(((byte)(29)))));
            this.operatorButton.FlatAppearance.BorderSize = 0;
            this.operatorButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(135)))), ((int)(((byte)(247)))));
            this.operatorButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(135)))), ((int)(((byte)(247)))));
            this.operatorButton.ForeColor = System.Drawing.Color.White;
            this.operatorButton.Image = global::SmartCastStudio.Properties.Resources.operation_setting;
            this.operatorButton.Name = "operatorButton";
            this.operatorButton.UseVisualStyleBackColor = true;
            this.operatorButton.Click += new System.EventHandler(this.operatorButton_Click);
            // 
            // libButton
            // 
            resources.ApplyResources(this.libButton, "libButton");
            this.libButton.BackgroundImage = global::SmartCastStudio.Properties.Resources.button_select_bg;
            this.libButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(29)))), ((int)(((byte)(29)))));
            this.libButton.FlatAppearance.BorderSize = 0;
            this.libButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(135)))), ((int)(((byte)(247)))));
            this.libButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(135)))), ((int)(((byte)(247)))));
            this.libButton.ForeColor = System.Drawing.Color.White;
            this.libButton.Image = global::SmartCastStudio.Properties.Resources.galbevo_lib;
            this.libButton.Name = "libButton";
            this.libButton.UseVisualStyleBackColor = true;
            this.libButton.Click += new System.EventHandler(this.libButton_Click);
            // 
            // recordButton
            // 
            resources.ApplyResources(this.recordButton, "recordButton");
            this.recordButton.BackgroundImage = global::SmartCastStudio.Properties.Resources.button_select_bg;
            this.recordButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(29)))), ((int)(((byte)(29)))));
            this.recordButton.FlatAppearance.BorderSize = 0;
            this.recordButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(135)))), ((int)(((byte)(247)))));
            this.recordButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(135)))), ((int)(((byte)(247)))));
            this.recordButton.ForeColor = System.Drawing.Color.White;
            this.recordButton.Image = global::SmartCastStudio.Properties.Resources.record_setting;
            this.recordButton.Name = "recordButton";
            this.recordButton.UseVisualStyleBackColor = true;
            this.recordButton.Click += new System.EventHandler(this.recordButton_Click);
            // 
            // normalButton
            // 
            resources.ApplyResources(this.normalButton, "normalButton");
            this.normalButton.BackgroundImage = global::SmartCastStudio.Properties.Resources.button_select_bg;
            this.normalButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(29)))), ((int)(((byte)(29)))));
            this.normalButton.FlatAppearance.BorderSize = 0;
            this.normalButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(135)))), ((int)(((byte)(247)))));
            this.normalButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(135)))), ((int)(((byte)(247)))));
            this.normalButton.ForeColor = System.Drawing.Color.White;
            this.normalButton.Image = global::SmartCastStudio.Properties.Resources.normal_setting;
            this.normalButton.Name = "normalButton";
            this.normalButton.UseVisualStyleBackColor = true;
            this.normalButton.Click += new System.EventHandler(this.normalButton_Click);
            // 
            // acturalSettingPanel
            // 
            resources.ApplyResources(this.acturalSettingPanel, "acturalSettingPanel");
            this.acturalSettingPanel.Name = "acturalSettingPanel";
            // 
            // contentPanel
            // 
            resources.ApplyResources(this.contentPanel, "contentPanel");
            this.contentPanel.BackColor = System.Drawing.Color.Transparent;
            this.contentPanel.Controls.Add(this.contentContainer);
            this.contentPanel.Name = "contentPanel";
            // 
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.BackColor = System.Drawing.Color.Transparent;
            this.closeButton.FlatAppearance.BorderSize = 0;
            this.closeButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.closeButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.closeButton.Image = global::SmartCastStudio.Properties.Resources.close;
            this.closeButton.Name = "closeButton";
            this.closeButton.UseVisualStyleBackColor = false;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // settingLabel
            // 
            resources.ApplyResources(this.settingLabel, "settingLabel");
            this.settingLabel.ForeColor = System.Drawing.Color.White;
            this.settingLabel.Name = "settingLabel";
            // 
            // logoPanel
            // 
            resources.ApplyResources(this.logoPanel, "logoPanel");
            this.logoPanel.Controls.Add(this.logoTitle);
            this.logoPanel.Controls.Add(this.logoPicture);
            this.logoPanel.Name = "logoPanel";
            this.logoPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Controll_MouseDown);
            // 
            // logoTitle
            // 
            resources.ApplyResources(this.logoTitle, "logoTitle");
            this.logoTitle.ForeColor = System.Drawing.Color.White;
            this.logoTitle.Name = "logoTitle";
            this.logoTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Controll_MouseDown);
            // 
            // logoPicture
            // 
            resources.ApplyResources(this.logoPicture, "logoPicture");
            this.logoPicture.BackgroundImage = global::SmartCastStudio.Properties.Resources.logo;
            this.logoPicture.Name = "logoPicture";
            this.logoPicture.TabStop = false;
            this.logoPicture.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Controll_MouseDown);
            // 
            // GalbevoSetting
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImage = global::SmartCastStudio.Properties.Resources.setting_bg;
            this.Controls.Add(this.logoPanel);
            this.Controls.Add(this.settingLabel);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.contentPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "GalbevoSetting";
            this.Opacity = 0.95D;
            this.Load += new System.EventHandler(this.GalbevoSetting_Load);
            this.contentContainer.Panel1.ResumeLayout(false);
            this.contentContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.contentContainer)).EndInit();
            this.contentContainer.ResumeLayout(false);
            this.contentPanel.ResumeLayout(false);
            this.logoPanel.ResumeLayout(false);
            this.logoPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPicture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
