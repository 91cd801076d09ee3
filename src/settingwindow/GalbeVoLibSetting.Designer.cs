namespace SmartCastStudio.velvilix.settingwindow
{
    partial class GalbeVoLibSetting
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GalbeVoLibSetting));
            this.SmartCastStudioLibTitle = new System.Windows.Forms.Label();
            this.spliteLine = new System.Windows.Forms.Panel();
            this.huntModeCheckBox = new SmartCastStudio.velvilix.commonui.NCheckBox();
            this.ancherModeCheckBox = new SmartCastStudio.velvilix.commonui.NCheckBox();
            this.huntModeLabel = new System.Windows.Forms.Label();
            this.ancherModeLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // SmartCastStudioLibTitle
            // 
            resources.ApplyResources(this.SmartCastStudioLibTitle, "SmartCastStudioLibTitle");
            this.SmartCastStudioLibTitle.ForeColor = System.Drawing.Color.FromArgb(175, 175, 175);
            this.SmartCastStudioLibTitle.Name = "SmartCastStudioLibTitle";
            // 
            // spliteLine
            // 
            resources.ApplyResources(this.spliteLine, "spliteLine");
            this.spliteLine.BackColor = System.Drawing.Color.FromArgb(63, 63, 63);
            this.spliteLine.Name = "spliteLine";
            // 
            // huntModeCheckBox
            // 
            resources.ApplyResources(this.huntModeCheckBox, "huntModeCheckBox");
            this.huntModeCheckBox.CheckBoxColor = System.Drawing.Color.FromArgb(15, 135, 247);
            this.huntModeCheckBox.FlatAppearance.BorderSize = 0;
            this.huntModeCheckBox.ForeColor = System.Drawing.Color.White;
            this.huntModeCheckBox.Name = "huntModeCheckBox";
            this.huntModeCheckBox.UseVisualStyleBackColor = true;
            this.huntModeCheckBox.Click += new System.EventHandler(this.huntModeCheckBox_clicked);
            // 
            // ancherModeCheckBox
            // 
            resources.ApplyResources(this.ancherModeCheckBox, "ancherModeCheckBox");
            this.ancherModeCheckBox.CheckBoxColor = System.Drawing.Color.FromArgb(15, 135, 247);
            this.ancherModeCheckBox.FlatAppearance.BorderSize = 0;
            this.ancherModeCheckBox.ForeColor = System.Drawing.Color.White;
            this.ancherModeCheckBox.Name = "ancherModeCheckBox";
            this.ancherModeCheckBox.UseVisualStyleBackColor = true;
            this.ancherModeCheckBox.Click += new System.EventHandler(this.ancherModeCheckBox_clicked);
            // 
            // huntModeLabel
            // 
            resources.ApplyResources(this.huntModeLabel, "huntModeLabel");
            this.huntModeLabel.ForeColor = System.Drawing.Color.FromArgb(175, 175, 175);
            this.huntModeLabel.Name = "huntModeLabel";
            // 
            // ancherModeLabel
            // 
            resources.ApplyResources(this.ancherModeLabel, "ancherModeLabel");
            this.ancherModeLabel.ForeColor = System.Drawing.Color.FromArgb(175, 175, 175);
            this.ancherModeLabel.Name = "ancherModeLabel";
            // 
            // GalbeVoLibSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.ancherModeLabel);
            this.Controls.Add(this.huntModeLabel);
            this.Controls.Add(this.ancherModeCheckBox);
            this.Controls.Add(this.huntModeCheckBox);
            this.Controls.Add(this.spliteLine);
            this.Controls.Add(this.SmartCastStudioLibTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "GalbeVoLibSetting";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label SmartCastStudioLibTitle;
        private System.Windows.Forms.Panel spliteLine;
        private SmartCastStudio.velvilix.commonui.NCheckBox huntModeCheckBox;
        private SmartCastStudio.velvilix.commonui.NCheckBox ancherModeCheckBox;
        private System.Windows.Forms.Label huntModeLabel;
        private System.Windows.Forms.Label ancherModeLabel;
    }
}
