namespace SmartCastStudio.velvilix.connectpanel
{
    partial class UsbAndWirelessPanel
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
            this.connectPanel = new System.Windows.Forms.Panel();
            this.noticePanel = new System.Windows.Forms.Panel();
            this.connectTypeText = new System.Windows.Forms.Label();
            this.titleLayoutTablePanel = new System.Windows.Forms.TableLayoutPanel();
            this.connectTypeTitle = new System.Windows.Forms.Label();
            this.loading = new System.Windows.Forms.PictureBox();
            this.connectTypeImage = new System.Windows.Forms.PictureBox();
            this.connectPanel.SuspendLayout();
            this.noticePanel.SuspendLayout();
            this.titleLayoutTablePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.loading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectTypeImage)).BeginInit();
            this.SuspendLayout();
            // 
            // connectPanel
            // 
            this.connectPanel.BackColor = System.Drawing.Color.FromArgb(29, 29, 29);
            this.connectPanel.Controls.Add(this.noticePanel);
            this.connectPanel.Controls.Add(this.titleLayoutTablePanel);
            this.connectPanel.Controls.Add(this.connectTypeImage);
            this.connectPanel.Location = new System.Drawing.Point(0, 0);
            this.connectPanel.Margin = new System.Windows.Forms.Padding(0);
            this.connectPanel.Name = "connectPanel";
            this.connectPanel.Size = new System.Drawing.Size(336, 444);
            this.connectPanel.TabIndex = 0;
            // 
            // noticePanel
            // 
            this.noticePanel.Controls.Add(this.connectTypeText);
            this.noticePanel.Location = new System.Drawing.Point(0, 280);
            this.noticePanel.Name = "noticePanel";
            this.noticePanel.Size = new System.Drawing.Size(336, 164);
            this.noticePanel.TabIndex = 4;
            // 
            // connectTypeText
            // 
            this.connectTypeText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.connectTypeText.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.connectTypeText.ForeColor = System.Drawing.Color.White;
            this.connectTypeText.Location = new System.Drawing.Point(0, 0);
            this.connectTypeText.Margin = new System.Windows.Forms.Padding(0);
            this.connectTypeText.Name = "connectTypeText";
            this.connectTypeText.Size = new System.Drawing.Size(336, 164);
            this.connectTypeText.TabIndex = 1;
            this.connectTypeText.Text = "connectNotice";
            // 
            // titleLayoutTablePanel
            // 
            this.titleLayoutTablePanel.ColumnCount = 2;
            this.titleLayoutTablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.76056F));
            this.titleLayoutTablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 73.23943F));
            this.titleLayoutTablePanel.Controls.Add(this.connectTypeTitle, 1, 0);
            this.titleLayoutTablePanel.Controls.Add(this.loading, 0, 0);
            this.titleLayoutTablePanel.Location = new System.Drawing.Point(12, 247);
            this.titleLayoutTablePanel.Margin = new System.Windows.Forms.Padding(0);
            this.titleLayoutTablePanel.Name = "titleLayoutTablePanel";
            this.titleLayoutTablePanel.RowCount = 1;
            this.titleLayoutTablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.titleLayoutTablePanel.Size = new System.Drawing.Size(309, 31);
            this.titleLayoutTablePanel.TabIndex = 3;
            // 
            // connectTypeTitle
            // 
            this.connectTypeTitle.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.connectTypeTitle.ForeColor = System.Drawing.Color.White;
            this.connectTypeTitle.Location = new System.Drawing.Point(85, 0);
            this.connectTypeTitle.Name = "connectTypeTitle";
            this.connectTypeTitle.Size = new System.Drawing.Size(221, 31);
            this.connectTypeTitle.TabIndex = 2;
            this.connectTypeTitle.Text = "connectTitle";
            // 
            // loading
            // 
            this.loading.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.loading.Image = global::SmartCastStudio.Properties.Resources.loading;
            this.loading.Location = new System.Drawing.Point(50, 0);
            this.loading.Margin = new System.Windows.Forms.Padding(0);
            this.loading.Name = "loading";
            this.loading.Size = new System.Drawing.Size(32, 31);
            this.loading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.loading.TabIndex = 0;
            this.loading.TabStop = false;
            // 
            // connectTypeImage
            // 
            this.connectTypeImage.BackgroundImage = global::SmartCastStudio.Properties.Resources.usbConnected;
            this.connectTypeImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.connectTypeImage.Location = new System.Drawing.Point(103, 84);
            this.connectTypeImage.Margin = new System.Windows.Forms.Padding(0);
            this.connectTypeImage.Name = "connectTypeImage";
            this.connectTypeImage.Size = new System.Drawing.Size(138, 138);
            this.connectTypeImage.TabIndex = 0;
            this.connectTypeImage.TabStop = false;
            // 
            // UsbAndWirelessPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.ClientSize = new System.Drawing.Size(336, 444);
            this.Controls.Add(this.connectPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "UsbAndWirelessPanel";
            this.Text = "UsbAndWirelessPanel";
            this.connectPanel.ResumeLayout(false);
            this.noticePanel.ResumeLayout(false);
            this.titleLayoutTablePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.loading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectTypeImage)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel connectPanel;
        private System.Windows.Forms.PictureBox connectTypeImage;
        private System.Windows.Forms.TableLayoutPanel titleLayoutTablePanel;
        private System.Windows.Forms.Label connectTypeText;
        private System.Windows.Forms.Panel noticePanel;
        private System.Windows.Forms.Label connectTypeTitle;
        private System.Windows.Forms.PictureBox loading;
    }
}
