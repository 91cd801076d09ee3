/*
 * Shows a borderless, rounded dialog with a title, a message, an optional icon, an optional
 * checkbox and either one centred confirm button or a cancel/confirm pair. Callers set it up
 * through the set and change methods and register one callback per button. Confirm calls the
 * positive callback with true; cancel and the close button call the negative callback with false.
 * Every button hides the form rather than closing it, and the form re-centres on the screen
 * whenever its visibility changes.
 */
using SmartCastStudio.velvilix.commonutil;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmartCastStudio.velvilix.commonui
{
    public partial class AlartDialog : BaseForm
    {
        public enum Type
        { 
            TYPE_CHOOSE, TYPE_NOTIFY 
        }
        /// <summary>
        /// Both callback interfaces receive a flag: confirm passes true, while cancel and close
        /// pass false.
        /// </summary>
        public interface PostiveButtonClick {
            void onClick(bool isPositiveButtonClick);
        }
        
        public interface NegativeButtonClick

        {
            void onClick(bool isPositiveButtonClick);
        }
     

        private int contentDefaultHeight;
        private int contentDefaultWidth;
        private PostiveButtonClick postiveButtonClick;
        private NegativeButtonClick negativeButtonClick;

        /// <summary>
        /// With no type given, the dialog starts with both buttons.
        /// </summary>
        public AlartDialog():this(Type.TYPE_CHOOSE)
        {
        }

        public AlartDialog(Type type)
        {
            // Any exception during setup is logged and swallowed, so the constructor still returns
            // an instance.
            try
            {
                InitializeComponent();
                SetStyle(ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
                setAlartDialogType(type);
                // These sizes are read once, after the resources are applied, and setNoticeAgain
                // and setNoticeIcon resize relative to them, so calling both methods repeatedly
                // does not keep growing the panel.
                contentDefaultHeight = contentPanel.Height;
                contentDefaultWidth = contentPanel.Width;
                WindowUtils.FormRounded(this);
                this.BringToFront();
            }
            catch (Exception e)
            {
                LoggerUtils.Error("Error:"+e.Message);
                
            }
        }

        private void Controll_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                WindowUtils.ReleaseCapture();
                // Posts a non-client left-button-down on the caption area to the default window
                // procedure, so dragging the title, text or icon moves the borderless form;
                // ReleaseCapture first drops the mouse capture taken by the clicked control.
                Message m = Message.Create(this.Handle, WindowUtils.WM_NCLBUTTONDOWN, new IntPtr(WindowUtils.HT_CAPTION), IntPtr.Zero);
                this.DefWndProc(ref m);
            }
        }


        public void setAlartDialogType(Type type) {
            if (type == Type.TYPE_NOTIFY)
            {
                cancelButton.Hide();
                
                confirmButton.Show();
                // Centres the single button: with a 300-pixel panel and a 100-pixel button, x =
                // 100.
                confirmButton.Location = new System.Drawing.Point((buttonPanel.Width - confirmButton.Width) / 2, 0);
            }
            else {
                cancelButton.Show();
                confirmButton.Show();
                // Centres the pair as one block with cancel on the left and confirm right after
                // it: with a 300-pixel panel and two 100-pixel buttons, cancel sits at 50 and
                // confirm at 150.
                confirmButton.Location = new System.Drawing.Point(((buttonPanel.Width - confirmButton.Width - cancelButton.Width) / 2)+confirmButton.Width, 0);
                cancelButton.Location = new System.Drawing.Point((buttonPanel.Width - confirmButton.Width - cancelButton.Width) / 2, 0);
            }

        }

        public void setNoticeAgain(Boolean isVisiable)
        {
            if (isVisiable)
            {
               againCheckBox.Show();
                contentPanel.Size = new Size(contentPanel.Width, contentDefaultHeight);
            }
            else
            {
               againCheckBox.Hide();
                // A hidden checkbox gives its height to the content panel; showing it again
                // restores the default height.
                contentPanel.Size = new Size(contentPanel.Width,contentDefaultHeight+ againCheckBox.Height);
            }
        }

        public void setNoticeIcon(Boolean isVisiable)
        {
            if (isVisiable)
            {
                noticePicture.Show();
                // Moves the content to the right of the icon.
                contentPanel.Location = new Point( noticePicture.Width+noticePicture.Location.X, contentPanel.Location.Y);
                // The width goes back to the default; the height set by setNoticeAgain stays.
                contentPanel.Size = new Size(contentDefaultWidth, contentPanel.Height);
            }
            else
            {
                noticePicture.Hide();
                contentPanel.Location = new Point(noticePicture.Location.X, contentPanel.Location.Y);
                // Without the icon, the content starts where the icon was and widens by the icon's
                // width.
                contentPanel.Size = new Size(contentDefaultWidth+noticePicture.Width, contentPanel.Height);
            }
        }

        public void changeNoticeTitle(String title)
        {
            this.noticeTitle.Text = title;
        }


        public void changeNoticeDescription(String descriptions)
        {
            this.noticeContent.Text = descriptions;
        }


        private void closeButton_Click(object sender, EventArgs e)
        {

                // The close button counts as a negative choice.
                if (negativeButtonClick != null)
                {
                    negativeButtonClick.onClick(false);
                }

            this.Hide();

        }


        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            Size screenSize = Utils.computerScreenSize();

            // Runs on both show and hide. With a 1920×1080 screen and a 400×200 form, the location
            // is (760, 440).
            this.Location = new Point((screenSize.Width - this.Width) / 2, (screenSize.Height - this.Height) / 2);
            if (this.Visible)
            {
                Activate();
                this.BringToFront();
            }
        }

        /// <summary>
        /// The checkbox state is not acted on here; callers read it through noticeAgain.
        /// </summary>
        private void againCheckBox_Click(object sender, EventArgs e)
        {
         
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            if (negativeButtonClick != null)
            {
                negativeButtonClick.onClick(false);
            }
            this.Hide();
        }

        private void confirmButton_Click(object sender, EventArgs e)
        {
            if (postiveButtonClick != null)
            {

                postiveButtonClick.onClick(true);
            }
            // Hiding keeps the instance and its settings, so the same dialog can be shown again.
            this.Hide();
        }

        public void setPositiveBnText(String message) {
            this.confirmButton.Text = message;
        }

        public void setCheckBoxMessage(String message)
        {
            this.againCheckBox.Text = message;
        }

        public void setCheckBoxChecked(bool isChecked)
        {
            againCheckBox.CheckState = isChecked ? CheckState.Checked : CheckState.Unchecked;
        }

        public void setNegativeBnText(String message)
        {
            this.cancelButton.Text = message;
        }

        /// <summary>
        /// Only one callback is held, so a later call replaces the earlier one, and null stops the
        /// notification.
        /// </summary>
        public void setPositiveButtonClick(PostiveButtonClick click)
        {
            this.postiveButtonClick = click;
        }

        public void setNegativeButtonClick(NegativeButtonClick click) {
            this.negativeButtonClick = click;
        }

        public Boolean noticeAgain() {
            return againCheckBox.CheckState == CheckState.Checked;
        }

        private void AlartDialog_Load(object sender, EventArgs e)
        {
            BaseForm_Load(sender, e);
            // Centres the title horizontally, 15 pixels from the top, after the base load has run.
            noticeTitle.Location = new Point(this.Width / 2 - noticeTitle.Width / 2, 15);

        }
    }
}
