namespace SmartCastStudio.velvilix.commonui
{
    partial class NTrackBar
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.sliderBar = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.sliderBar)).BeginInit();
            this.SuspendLayout();
            // 
            // sliderBar
            // 
            this.sliderBar.BackColor = System.Drawing.Color.Transparent;
            this.sliderBar.BackgroundImage = global::SmartCastStudio.Properties.Resources.sliderBar;
            this.sliderBar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.sliderBar.Location = new System.Drawing.Point(0, 0);
            this.sliderBar.Margin = new System.Windows.Forms.Padding(0);
            this.sliderBar.Name = "sliderBar";
            this.sliderBar.Size = new System.Drawing.Size(20, 20);
            this.sliderBar.TabIndex = 0;
            this.sliderBar.TabStop = false;
            this.sliderBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.sliderBar_MouseDown);
            // 
            // NTrackBar
            // 
            this.Controls.Add(this.sliderBar);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "NTrackBar";
            this.Size = new System.Drawing.Size(12, 12);
            this.Load += new System.EventHandler(this.NTrackBar_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Controll_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Controll_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Controll_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.sliderBar)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox sliderBar;
    }
}
