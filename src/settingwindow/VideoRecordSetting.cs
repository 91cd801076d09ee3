/*
 * Shows the configured record folder in a read-only box and lets the user pick a new one with a
 * folder dialog. A confirmed choice is saved to SettingConfig, shown again, and reported through
 * settingOptionChange as a TYPE_VIDEO_RECORD change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SmartCastStudio.velvilix.commonutil;

namespace SmartCastStudio.velvilix.settingwindow
{
    /// <summary>
    /// The record page: the folder recordings go to, chosen with a folder dialog and kept in
    /// SettingConfig.
    /// </summary>
    public class VideoRecordSetting : SettingBaseForm
    {
        private Label recordPathTitle;
        private TextBox recordPath;
        private Button changePathButton;

        public VideoRecordSetting()
        {
            InitializeComponent();
        }

        public override void refreshUI()
        {
            // Reads the path from SettingConfig each time, so the box always shows the stored
            // value.
            recordPath.Text = SettingConfig.getRecordPath();
        }

        private void changePathButton_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                // The dialog opens at the current folder. On cancel, nothing is saved or reported.
                dialog.SelectedPath = SettingConfig.getRecordPath();
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    SettingConfig.setRecordPath(dialog.SelectedPath);
                    refreshUI();
                    settingOptionChange(SettingType.TYPE_VIDEO_RECORD);
                }
            }
        }

        private void InitializeComponent()
        {
            this.recordPathTitle = new Label();
            this.recordPath = new TextBox();
            this.changePathButton = new Button();
            this.SuspendLayout();
            // 
            // recordPathTitle
            // 
            this.recordPathTitle.Font = new Font("微软雅黑", 12F);
            this.recordPathTitle.ForeColor = Color.White;
            this.recordPathTitle.Location = new Point(30, 20);
            this.recordPathTitle.Size = new Size(300, 28);
            this.recordPathTitle.Text = "Record folder";
            // 
            // recordPath
            // 
            this.recordPath.BackColor = Color.FromArgb(35, 35, 35);
            this.recordPath.ForeColor = Color.White;
            this.recordPath.BorderStyle = BorderStyle.FixedSingle;
            this.recordPath.Location = new Point(30, 60);
            this.recordPath.ReadOnly = true;
            this.recordPath.Size = new Size(360, 24);
            // 
            // changePathButton
            // 
            this.changePathButton.FlatStyle = FlatStyle.Flat;
            this.changePathButton.FlatAppearance.BorderSize = 0;
            this.changePathButton.BackColor = Color.FromArgb(15, 135, 247);
            this.changePathButton.ForeColor = Color.White;
            this.changePathButton.Location = new Point(400, 58);
            this.changePathButton.Size = new Size(100, 28);
            this.changePathButton.Text = "Change...";
            this.changePathButton.Click += new EventHandler(this.changePathButton_Click);
            // 
            // VideoRecordSetting
            // 
            this.BackColor = Color.FromArgb(17, 17, 17);
            this.ClientSize = new Size(560, 480);
            this.Controls.Add(this.recordPathTitle);
            this.Controls.Add(this.recordPath);
            this.Controls.Add(this.changePathButton);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "VideoRecordSetting";
            this.ResumeLayout(false);
        }
    }
}
