namespace SmartCastStudio.velvilix.commonui
{
    partial class AlartDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlartDialog));
            this.closeButton = new System.Windows.Forms.Button();
            this.noticeTitle = new System.Windows.Forms.Label();
            this.noticeContent = new System.Windows.Forms.Label();
            this.noticePicture = new System.Windows.Forms.PictureBox();
            this.contentPanel = new System.Windows.Forms.Panel();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.cancelButton = new NRoundButton();
            this.confirmButton = new NRoundButton();
            this.againCheckBox = new NCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.noticePicture)).BeginInit();
            this.contentPanel.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mShadow
            // 
            resources.ApplyResources(this.mShadow, "mShadow");
            // 
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.BackgroundImage = global::SmartCastStudio.Properties.Resources.close;
            this.closeButton.FlatAppearance.BorderSize = 0;
            this.closeButton.Name = "closeButton";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // noticeTitle
            // 
            resources.ApplyResources(this.noticeTitle, "noticeTitle");
            this.noticeTitle.ForeColor = System.Drawing.Color.White;
            this.noticeTitle.Name = "noticeTitle";
            this.noticeTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Controll_MouseDown);
            // 
            // noticeContent
            // 
            resources.ApplyResources(this.noticeContent, "noticeContent");
            this.noticeContent.BackColor = System.Drawing.Color.FromArgb(47, 47, 47);
            this.noticeContent.ForeColor = System.Drawing.Color.White;
            this.noticeContent.Name = "noticeContent";
            this.noticeContent.UseMnemonic = false;
            this.noticeContent.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Controll_MouseDown);
            // 
            // noticePicture
            // 
            resources.ApplyResources(this.noticePicture, "noticePicture");
            this.noticePicture.Name = "noticePicture";
            this.noticePicture.TabStop = false;
            this.noticePicture.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Controll_MouseDown);
            // 
            // contentPanel
            // 
            resources.ApplyResources(this.contentPanel, "contentPanel");
            this.contentPanel.Controls.Add(this.noticeContent);
            this.contentPanel.Name = "contentPanel";
            // 
            // buttonPanel
            // 
            resources.ApplyResources(this.buttonPanel, "buttonPanel");
            this.buttonPanel.Controls.Add(this.cancelButton);
            this.buttonPanel.Controls.Add(this.confirmButton);
            this.buttonPanel.Name = "buttonPanel";
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.BaseColor = System.Drawing.Color.Black;
            this.cancelButton.ButtonState = ButtonState.Normal;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.ForeColor = System.Drawing.Color.White;
            this.cancelButton.HoverColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.cancelButton.ImageWidth = 18;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.PressedColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.cancelButton.Radius = 30;
            this.cancelButton.RoundStyle = Gdi.RoundStyle.All;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // confirmButton
            // 
            resources.ApplyResources(this.confirmButton, "confirmButton");
            this.confirmButton.BaseColor = System.Drawing.Color.FromArgb(15, 135, 247);
            this.confirmButton.ButtonState = ButtonState.Normal;
            this.confirmButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.confirmButton.ForeColor = System.Drawing.Color.White;
            this.confirmButton.HoverColor = System.Drawing.Color.FromArgb(100, 135, 247);
            this.confirmButton.ImageWidth = 18;
            this.confirmButton.Name = "confirmButton";
            this.confirmButton.PressedColor = System.Drawing.Color.FromArgb(100, 135, 247);
            this.confirmButton.Radius = 30;
            this.confirmButton.RoundStyle = Gdi.RoundStyle.All;
            this.confirmButton.Click += new System.EventHandler(this.confirmButton_Click);
            // 
            // againCheckBox
            // 
            resources.ApplyResources(this.againCheckBox, "againCheckBox");
            this.againCheckBox.CheckBoxColor = System.Drawing.Color.FromArgb(15, 135, 247);
            this.againCheckBox.ForeColor = System.Drawing.Color.White;
            this.againCheckBox.Name = "againCheckBox";
            this.againCheckBox.UseVisualStyleBackColor = true;
            this.againCheckBox.Click += new System.EventHandler(this.againCheckBox_Click);
            // 
            // AlartDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(47, 47, 47);
            this.Controls.Add(this.againCheckBox);
            this.Controls.Add(this.noticeTitle);
            this.Controls.Add(this.buttonPanel);
            this.Controls.Add(this.noticePicture);
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "AlartDialog";
            this.Load += new System.EventHandler(this.AlartDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.noticePicture)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Label noticeTitle;
        private System.Windows.Forms.Label noticeContent;
        private System.Windows.Forms.PictureBox noticePicture;
        private System.Windows.Forms.Panel contentPanel;
        private System.Windows.Forms.Panel buttonPanel;
        private NRoundButton cancelButton;
        private NRoundButton confirmButton;
        private NCheckBox againCheckBox;
    }
}
