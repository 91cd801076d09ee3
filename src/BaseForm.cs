using System;
using System.Windows.Forms;
using SmartCastStudio.velvilix.commonutil;

namespace SmartCastStudio.velvilix
{
    /// <summary>
    /// Base of the program's borderless windows: dragged by any free spot when Move is true, and
    /// given a drop shadow when NeedShowShadow is true.
    /// </summary>
    public class BaseForm : Form
    {
        public bool NeedShowShadow { get; set; } = true;

        /// <summary>
        /// Whether a press on the form's own surface drags it.
        /// </summary>
        public new bool Move { get; set; } = true;

        /// <summary>
        /// The shadow's layout, as the designers apply it from their resources.
        /// </summary>
        protected Panel mShadow = new Panel();

        public BaseForm()
        {
            this.Load += BaseForm_Load;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                const int CS_DROPSHADOW = 0x20000;
                CreateParams createParams = base.CreateParams;
                if (NeedShowShadow)
                {
                    createParams.ClassStyle |= CS_DROPSHADOW;
                }
                return createParams;
            }
        }

        public void BaseForm_Load(object sender, EventArgs e)
        {
            this.MouseDown -= BaseForm_MouseDown;
            this.MouseDown += BaseForm_MouseDown;
        }

        private void BaseForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (Move && e.Button == MouseButtons.Left)
            {
                WindowUtils.ReleaseCapture();
                Message m = Message.Create(Handle, WindowUtils.WM_NCLBUTTONDOWN, new IntPtr(WindowUtils.HT_CAPTION), IntPtr.Zero);
                DefWndProc(ref m);
            }
        }
    }
}
