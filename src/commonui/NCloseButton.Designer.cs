namespace SmartCastStudio.velvilix.commonui
{
    partial class NCloseButton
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
            this.SuspendLayout();
            this.BackgroundImage = global::SmartCastStudio.Properties.Resources.cancel_bn_bg;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ResumeLayout(false);
        }
    }
}
