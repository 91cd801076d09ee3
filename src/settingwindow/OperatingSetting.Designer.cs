namespace SmartCastStudio.velvilix.settingwindow
{
    partial class OperatingSetting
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OperatingSetting));
            this.operationLabel = new System.Windows.Forms.Label();
            this.spliteLine = new System.Windows.Forms.Panel();
            this.mouseSensitivityPanel = new System.Windows.Forms.Panel();
            this.mousePercent = new System.Windows.Forms.Label();
            this.mouseSensitivity = new System.Windows.Forms.Label();
            this.mouseSensitivityTrackBar = new SmartCastStudio.velvilix.commonui.NTrackBar();
            this.buttonTransparencyPanel = new System.Windows.Forms.Panel();
            this.keyBoardPercent = new System.Windows.Forms.Label();
            this.buttonTransparency = new System.Windows.Forms.Label();
            this.buttonTransparencyTrackBar = new SmartCastStudio.velvilix.commonui.NTrackBar();
            this.mouseSensitivityPanel.SuspendLayout();
            this.buttonTransparencyPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // operationLabel
            // 
            resources.ApplyResources(this.operationLabel, "operationLabel");
            this.operationLabel.ForeColor = System.Drawing.Color.FromArgb(175, 175, 175);
            this.operationLabel.Name = "operationLabel";
            // 
            // spliteLine
            // 
            this.spliteLine.BackColor = System.Drawing.Color.FromArgb(63, 63, 63);
            resources.ApplyResources(this.spliteLine, "spliteLine");
            this.spliteLine.Name = "spliteLine";
            // 
            // mouseSensitivityPanel
            // 
            this.mouseSensitivityPanel.Controls.Add(this.mousePercent);
            this.mouseSensitivityPanel.Controls.Add(this.mouseSensitivity);
            this.mouseSensitivityPanel.Controls.Add(this.mouseSensitivityTrackBar);
            resources.ApplyResources(this.mouseSensitivityPanel, "mouseSensitivityPanel");
            this.mouseSensitivityPanel.Name = "mouseSensitivityPanel";
            // 
            // mousePercent
            // 
            resources.ApplyResources(this.mousePercent, "mousePercent");
            this.mousePercent.Name = "mousePercent";
            // 
            // mouseSensitivity
            // 
            resources.ApplyResources(this.mouseSensitivity, "mouseSensitivity");
            this.mouseSensitivity.BackColor = System.Drawing.Color.Transparent;
            this.mouseSensitivity.Name = "mouseSensitivity";
            // 
            // mouseSensitivityTrackBar
            // 
            resources.ApplyResources(this.mouseSensitivityTrackBar, "mouseSensitivityTrackBar");
            this.mouseSensitivityTrackBar.MaxValue = 100;
            this.mouseSensitivityTrackBar.MinValue = 0;
            this.mouseSensitivityTrackBar.Name = "mouseSensitivityTrackBar";
            this.mouseSensitivityTrackBar.Value = 0;
            // 
            // buttonTransparencyPanel
            // 
            this.buttonTransparencyPanel.Controls.Add(this.keyBoardPercent);
            this.buttonTransparencyPanel.Controls.Add(this.buttonTransparency);
            this.buttonTransparencyPanel.Controls.Add(this.buttonTransparencyTrackBar);
            resources.ApplyResources(this.buttonTransparencyPanel, "buttonTransparencyPanel");
            this.buttonTransparencyPanel.Name = "buttonTransparencyPanel";
            // 
            // keyBoardPercent
            // 
            resources.ApplyResources(this.keyBoardPercent, "keyBoardPercent");
            this.keyBoardPercent.Name = "keyBoardPercent";
            // 
            // buttonTransparency
            // 
            resources.ApplyResources(this.buttonTransparency, "buttonTransparency");
            this.buttonTransparency.Name = "buttonTransparency";
            // 
            // buttonTransparencyTrackBar
            // 
            resources.ApplyResources(this.buttonTransparencyTrackBar, "buttonTransparencyTrackBar");
            this.buttonTransparencyTrackBar.MaxValue = 100;
            this.buttonTransparencyTrackBar.MinValue = 0;
            this.buttonTransparencyTrackBar.Name = "buttonTransparencyTrackBar";
            this.buttonTransparencyTrackBar.Value = 0;
            // 
            // OperatingSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.buttonTransparencyPanel);
            this.Controls.Add(this.mouseSensitivityPanel);
            this.Controls.Add(this.spliteLine);
            this.Controls.Add(this.operationLabel);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "OperatingSetting";
            this.Opacity = 0D;
            this.Load += new System.EventHandler(this.OperatingSetting_Load);
            this.mouseSensitivityPanel.ResumeLayout(false);
            this.mouseSensitivityPanel.PerformLayout();
            this.buttonTransparencyPanel.ResumeLayout(false);
            this.buttonTransparencyPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label operationLabel;
        private System.Windows.Forms.Panel spliteLine;
        private System.Windows.Forms.Panel mouseSensitivityPanel;
        private System.Windows.Forms.Label mouseSensitivity;
        private SmartCastStudio.velvilix.commonui.NTrackBar mouseSensitivityTrackBar;
        private System.Windows.Forms.Panel buttonTransparencyPanel;
        private System.Windows.Forms.Label buttonTransparency;
        private SmartCastStudio.velvilix.commonui.NTrackBar buttonTransparencyTrackBar;
        private System.Windows.Forms.Label mousePercent;
        private System.Windows.Forms.Label keyBoardPercent;
    }
}
