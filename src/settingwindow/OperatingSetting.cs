/*
 * A settings panel with two sliders, mouse sensitivity and keyboard button transparency, each
 * ranging from 0 to 100 and shown beside a percentage label. On load it positions the sliders for
 * the language, attaches the change handlers, then loads the stored values from SettingConfig.
 * Each handler updates its label, stores the value and calls settingOptionChange with its own
 * setting type.
 */
using SmartCastStudio.velvilix.commonui;
using SmartCastStudio.velvilix.commonutil;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmartCastStudio.velvilix.settingwindow
{
    public partial class OperatingSetting : SettingBaseForm
    {
        public OperatingSetting()
        {
            InitializeComponent();
        }

        public override void settingClick(SettingBaseForm.SettingType settingType, int configType)
        {
        }

        private void OperatingSetting_Load(object sender, EventArgs e)
        {
            // Chinese and English get their own slider offsets; any other value keeps the designer
            // location.
            if (SettingConfig.language() == (int)Utils.LanguageType.TYPE_CN)
            {
                this.mouseSensitivityTrackBar.Location = new System.Drawing.Point(80, 16);
                this.buttonTransparencyTrackBar.Location = new System.Drawing.Point(80, 16);
            }
            else if (SettingConfig.language() == (int)Utils.LanguageType.TYPE_EN)
            {
                this.mouseSensitivityTrackBar.Location = new System.Drawing.Point(100, 20);
                this.buttonTransparencyTrackBar.Location = new System.Drawing.Point(100, 20);
            }
            // Handlers are attached before the stored values are assigned, so any ValueChanged
            // raised by those assignments goes through the same store-and-notify path.
            this.mouseSensitivityTrackBar.ValueChanged += new System.EventHandler(this.MouseSensitivityTrackBar_ValueChanged);
            this.buttonTransparencyTrackBar.ValueChanged += new System.EventHandler(this.ButtonTransparencyTrackBar_ValueChanged);
            this.buttonTransparencyTrackBar.Value = SettingConfig.getKeyboardAlphaValue();
            this.mouseSensitivityTrackBar.Value = SettingConfig.getMouseSensitivityValue();

            // Labels are filled straight from config, so they are correct even if the assignments
            // raise no event.
            this.mousePercent.Text = SettingConfig.getMouseSensitivityValue().ToString() + "%";
            this.keyBoardPercent.Text = SettingConfig.getKeyboardAlphaValue().ToString() + "%";

            // Called after Value is set, so it runs with the loaded values.
            this.buttonTransparencyTrackBar.changeLocation();
            this.mouseSensitivityTrackBar.changeLocation();
        }
        /// <summary>
        /// For example, dragging to 45 sets the label to "45%", stores 45 and notifies with
        /// TYPE_MOUSE_SENS. The sender is only ever mouseSensitivityTrackBar in this file.
        /// </summary>
        private void MouseSensitivityTrackBar_ValueChanged(object sender, EventArgs e)
        {
            NTrackBar trackBar = sender as NTrackBar;
            this.mousePercent.Text = trackBar.Value.ToString() + "%";
            SettingConfig.setMouseSensitivityValue(trackBar.Value);

            settingOptionChange(SettingType.TYPE_MOUSE_SENS);
        }

        /// <summary>
        /// Works the same way as the mouse handler, for the keyboard alpha value and
        /// TYPE_KEYBOARD_ALPHA.
        /// </summary>
        private void ButtonTransparencyTrackBar_ValueChanged(object sender, EventArgs e)
        {
            NTrackBar trackBar = sender as NTrackBar;
            this.keyBoardPercent.Text = trackBar.Value.ToString() + "%";
            SettingConfig.setKeyboardAlphaValue(trackBar.Value);

            settingOptionChange(SettingType.TYPE_KEYBOARD_ALPHA);
        }
    }
}
