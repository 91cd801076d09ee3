namespace SmartCastStudio.velvilix.connectpanel
{
    partial class ConnectPanel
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
            this.connectAllPanel = new System.Windows.Forms.Panel();
            this.actualConnectPanel = new System.Windows.Forms.Panel();
            this.closeButton = new System.Windows.Forms.Button();
            this.connectAllPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // connectAllPanel
            // 
            this.connectAllPanel.BackColor = System.Drawing.Color.Black;
            this.connectAllPanel.Controls.Add(this.actualConnectPanel);
            this.connectAllPanel.Controls.Add(this.closeButton);
            this.connectAllPanel.Location = new System.Drawing.Point(0, 0);
            this.connectAllPanel.Margin = new System.Windows.Forms.Padding(0);
            this.connectAllPanel.Name = "connectAllPanel";
            this.connectAllPanel.Size = new System.Drawing.Size(364, 444);
            this.connectAllPanel.TabIndex = 0;
            // 
            // actualConnectPanel
            // 
            this.actualConnectPanel.BackColor = System.Drawing.Color.FromArgb(29, 29, 29);
            this.actualConnectPanel.Location = new System.Drawing.Point(28, 0);
            this.actualConnectPanel.Margin = new System.Windows.Forms.Padding(0);
            this.actualConnectPanel.Name = "actualConnectPanel";
            this.actualConnectPanel.Size = new System.Drawing.Size(336, 444);
            this.actualConnectPanel.TabIndex = 1;
            // 
            // closeButton
            // 
            this.closeButton.BackColor = System.Drawing.Color.Transparent;
            this.closeButton.FlatAppearance.BorderSize = 0;
            this.closeButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.closeButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.closeButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.closeButton.Image = global::SmartCastStudio.Properties.Resources.push_button;
            this.closeButton.Location = new System.Drawing.Point(0, 0);
            this.closeButton.Margin = new System.Windows.Forms.Padding(0);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(29, 444);
            this.closeButton.TabIndex = 0;
            this.closeButton.UseVisualStyleBackColor = false;
            this.closeButton.Click += new System.EventHandler(this.on_closeButton_clicked);
            // 
            // ConnectPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(364, 444);
            this.Controls.Add(this.connectAllPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ConnectPanel";
            this.Text = "ConnectPanel";
            this.TransparencyKey = System.Drawing.Color.Black;
            this.connectAllPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel connectAllPanel;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Panel actualConnectPanel;
    }
}
