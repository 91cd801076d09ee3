/*
 * Shows the rendered-frames figure from an FPSCounter in a small, semi-transparent, borderless
 * 60x60 window that stays inside its owner window. onFPSCallBack arrives off the UI thread, so it
 * stores the text and queues showFPS onto the UI thread. Pressing on the label lets the user drag
 * the window, and every move is clamped to the owner's bounds. Key events are passed on to the
 * owner, which must be a GameKeyContainerWidget.
 */
using SmartCastStudio.velvilix.commonutil;
using SmartCastStudio.velvilix.keyboard;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmartCastStudio.velvilix.other
{
    public class FPSLabel : BaseForm, FPSCounter.FPSCounterCallBack
    {
        private Label labelFPS;
        string showFPSNumber = "";
        public FPSLabel()
        {
            InitializeComponent();
        }

        public void onFPSCallBack(int renderFPS, int skipFPS)
        {
            // The text is kept in a field because showFPS takes no arguments. BeginInvoke queues
            // showFPS on the thread that owns the window and returns without waiting.
            showFPSNumber = renderFPS.ToString();
            BeginInvoke(new MethodInvoker(showFPS));
        }

        public void showFPS()
        {
            labelFPS.Text = showFPSNumber + "\nFPS";
            labelFPS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Refresh();
        }

        private void FPSLabel_Load(object sender, EventArgs e)
        {
            base.BaseForm_Load(sender, e);
            ShowInTaskbar = false;
        }

        /// <summary>
        /// Move this window with the owner
        /// </summary>
        /// <param name="e"></param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // This requires an Owner. It snaps the window to the owner's top-left corner, which is
            // also the lowest position the clamp in FPSLabel_LocationChanged allows.
            Location = Owner.Location;
        }

        /// <summary>
        /// Move this window when Owner move
        /// </summary>
        /// <param name="location"></param>
        public void onFPSLabelMove(Point location)
        {
            Location = location;
        }

        public void moveFPSPosition(int deltaX, int deltaY)
        {
            Location = new Point(Location.X + deltaX, Location.Y + deltaY);
        }

        private void FPSLabel_LocationChanged(object sender, EventArgs e)
        {
            // X is kept between the owner's left edge and its right edge minus half this window's
            // width. Y is kept between the owner's top edge and its bottom edge minus the full
            // height. Example: an owner at (100,100) sized 800x600 and this 60x60 window give X in
            // 100..870 and Y in 100..640.
            Point loc = Location;

            // Reset location if out of boundary find best position
            loc.X = loc.X <= Owner.Location.X ? Owner.Location.X : loc.X;
            loc.X = loc.X >= Owner.Location.X + Owner.Width - Width / 2 ? Owner.Location.X + Owner.Width - Width / 2 : loc.X;
            loc.Y = loc.Y <= Owner.Location.Y ? Owner.Location.Y : loc.Y;
            loc.Y = loc.Y >= Owner.Location.Y + Owner.Height - Height ? Owner.Location.Y + Owner.Height - Height : loc.Y;

            Location = loc;
        }

        public void SetRoundBackground(Color color)
        {
            System.Drawing.Drawing2D.GraphicsPath labelPath = new System.Drawing.Drawing2D.GraphicsPath();
            labelPath.AddEllipse(0, 0, labelFPS.Width, labelFPS.Height);
            Region oldRegion = labelFPS.Region;
            // The new elliptical region is set before the old one is disposed, so the control
            // never holds a disposed region. The path can be freed once the Region has been built
            // from it.
            labelFPS.Region = new Region(labelPath);
            oldRegion?.Dispose();
            labelPath.Dispose();
            labelFPS.BackColor = color;

            System.Drawing.Drawing2D.GraphicsPath formPath = new System.Drawing.Drawing2D.GraphicsPath();
            formPath.AddEllipse(0, 0, Width, Height);
            oldRegion = Region;
            // Clipping the form to the same ellipse hides its gray corners, so only a circle
            // remains visible.
            Region = new Region(formPath);
            oldRegion?.Dispose();
            formPath.Dispose();
        }

        private void InitializeComponent()
        {
            this.labelFPS = new Label();
            SuspendLayout();
            // 
            // labelFPS
            // 
            this.labelFPS.BackColor = Color.Transparent;
            this.labelFPS.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.labelFPS.ForeColor = Color.Black;
            this.labelFPS.Location = new Point(0, 0);
            this.labelFPS.Margin = new Padding(0);
            this.labelFPS.Name = "labelFPS";
            this.labelFPS.Size = new Size(60, 60);
            this.labelFPS.TabIndex = 0;
            this.labelFPS.Text = "None";
            this.labelFPS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.labelFPS.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Controll_MouseDown);
            // 
            // FPSLabel
            // 
            this.BackColor = Color.Gray;
            
            ClientSize = new Size(60, 60);
            this.Controls.Add(this.labelFPS);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Name = "FPSLabel";
            Opacity = 0.4;
            Load += FPSLabel_Load;
            LocationChanged += FPSLabel_LocationChanged;
            KeyDown += FPSLabel_KeyDown;
            KeyPress += FPSLabel_KeyPress;
            KeyUp += FPSLabel_KeyUp;
            ResumeLayout(false);
        }

        private void Controll_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Capture is released first so the label does not keep the mouse. The press is
                // then handed to the default window procedure as a non-client left-button press on
                // the caption, so the system moves the borderless window as if it were dragged by
                // its title bar.
                WindowUtils.ReleaseCapture();
                Message m = Message.Create(this.Handle, WindowUtils.WM_NCLBUTTONDOWN, new IntPtr(WindowUtils.HT_CAPTION), IntPtr.Zero);
                this.DefWndProc(ref m);
            }
        }

        private void FPSLabel_KeyDown(object sender, KeyEventArgs e)
        {
            ((GameKeyContainerWidget)Owner).GameKeyContainerWidget_KeyDown(sender, e);
        }

        private void FPSLabel_KeyPress(object sender, KeyPressEventArgs e)
        {
            ((GameKeyContainerWidget)Owner).GameKeyContainerWidget_KeyPress(sender, e);
        }

        private void FPSLabel_KeyUp(object sender, KeyEventArgs e)
        {
            ((GameKeyContainerWidget)Owner).GameKeyContainerWidget_KeyUp(sender, e);
        }
    }
}
