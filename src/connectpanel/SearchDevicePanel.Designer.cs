namespace SmartCastStudio.velvilix.connectpanel
{
    partial class SearchDevicePanel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchDevicePanel));
            this.titleLayoutTablePanel = new System.Windows.Forms.TableLayoutPanel();
            this.connectTypeTitle = new System.Windows.Forms.Label();
            this.loadingPicture = new System.Windows.Forms.PictureBox();
            this.connectTypeImage = new System.Windows.Forms.PictureBox();
            this.searchDeviceList = new System.Windows.Forms.ListView();
            this.titleLayoutTablePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.loadingPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectTypeImage)).BeginInit();
            this.SuspendLayout();
            // 
            // titleLayoutTablePanel
            // 
            resources.ApplyResources(this.titleLayoutTablePanel, "titleLayoutTablePanel");
            this.titleLayoutTablePanel.Controls.Add(this.connectTypeTitle, 1, 0);
            this.titleLayoutTablePanel.Controls.Add(this.loadingPicture, 0, 0);
            this.titleLayoutTablePanel.Name = "titleLayoutTablePanel";
            // 
            // connectTypeTitle
            // 
            resources.ApplyResources(this.connectTypeTitle, "connectTypeTitle");
            this.connectTypeTitle.ForeColor = System.Drawing.Color.White;
            this.connectTypeTitle.Name = "connectTypeTitle";
            // 
            // loadingPicture
            // 
            resources.ApplyResources(this.loadingPicture, "loadingPicture");
            this.loadingPicture.Image = global::SmartCastStudio.Properties.Resources.loading;
            this.loadingPicture.Name = "loadingPicture";
            this.loadingPicture.TabStop = false;
            this.loadingPicture.Click += new System.EventHandler(this.loadingPicture_Click);
            // 
            // connectTypeImage
            // 
            this.connectTypeImage.BackgroundImage = global::SmartCastStudio.Properties.Resources.scanner_device_background;
            resources.ApplyResources(this.connectTypeImage, "connectTypeImage");
            this.connectTypeImage.Name = "connectTypeImage";
            this.connectTypeImage.TabStop = false;
            // 
            // searchDeviceList
            // 
            this.searchDeviceList.BackColor = System.Drawing.Color.FromArgb(29, 29, 29);
            this.searchDeviceList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.searchDeviceList, "searchDeviceList");
            this.searchDeviceList.HideSelection = false;
            this.searchDeviceList.Name = "searchDeviceList";
            this.searchDeviceList.UseCompatibleStateImageBehavior = false;
            // 
            // SearchDevicePanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(33, 33, 33);
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.searchDeviceList);
            this.Controls.Add(this.titleLayoutTablePanel);
            this.Controls.Add(this.connectTypeImage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SearchDevicePanel";
            this.titleLayoutTablePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.loadingPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectTypeImage)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel titleLayoutTablePanel;
        private System.Windows.Forms.Label connectTypeTitle;
        private System.Windows.Forms.PictureBox connectTypeImage;
        private System.Windows.Forms.ListView searchDeviceList;
        private System.Windows.Forms.PictureBox loadingPicture;
    }
}
