/*
 * A settings panel with two toggles, one for expanding the view and one for hunting mode, each
 * stored through SettingConfig. A click handler checks the current state (orientation, screen off,
 * no foreground package, small mirror, game type). It then either writes the new value and calls
 * settingOptionChange, or opens the shared alert dialog as a notice. When it opens the alert, it
 * records in TYPE which toggle raised it and clears the matching support flag. The dialog's button
 * result later arrives in onClick, which uses those two values to roll the checkbox back and then
 * resets TYPE; refreshUI pulls both checkbox states back from SettingConfig.
 */
using log4net;
using SmartCastStudio.velvilix.commonui;
using SmartCastStudio.velvilix.commonutil;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmartCastStudio.velvilix.settingwindow
{
    public partial class GalbeVoLibSetting : SettingBaseForm
    {
        /// <summary>
        /// Records which toggle opened the pending alert; CLICK_VIEW_NONE means no alert is waiting
        /// for onClick.
        /// </summary>
        public enum ClickType
        {
            CLICK_VIEW_NONE,
            CLICK_VIEW_SCALE,
            CLICK_HUNTMODE,
        }
        /// <summary>
        /// Cleared when a click is refused with an alert; onClick reads these flags to decide
        /// whether a positive button reverts the checkbox.
        /// </summary>
        bool isSupportExpanding = true;
        bool isSupportHuntingMode = true;

        private ClickType TYPE = ClickType.CLICK_VIEW_NONE;
        public GalbeVoLibSetting()
        {
            InitializeComponent();
        }

        private void ancherModeCheckBox_clicked(object sender, EventArgs e)
        {
            Size size = Utils.computerScreenSize();
            // Width is cast to float so the ratio is not integer-divided: 1080x1920 gives 0.5625
            // and counts as portrait, while 1920x1080 gives 1.78 and a square screen gives exactly
            // 1, neither of which is portrait.
            bool portraitMode = (float)(size.Width)/size.Height < 1;
            if (portraitMode || SettingConfig.isScreenOff() || string.IsNullOrEmpty(SettingConfig.getCurrentPackageName())
                || SettingConfig.isSmallMirror() || !Utils.isSupportExpanding())
            {
                createAlertDialog();
                mAlartDialog.setAlartDialogType(AlartDialog.Type.TYPE_NOTIFY);
                // Messages are picked in the same priority as the conditions above, so portrait
                // wins over lock screen and lock screen wins over small mirror; the last branch
                // picks the game or non-game text from getIsGame.
                if (portraitMode)
                {
                    mAlartDialog.changeNoticeDescription(ResourceCulture.GetString("magiclib_portraut_mode"));
                }
                else if (SettingConfig.isScreenOff() || string.IsNullOrEmpty(SettingConfig.getCurrentPackageName()))
                {
                    mAlartDialog.changeNoticeDescription(ResourceCulture.GetString("magiclib_lockscreen"));
                }
                else if (SettingConfig.isSmallMirror()) 
                {
                    mAlartDialog.changeNoticeDescription(ResourceCulture.GetString("magiclib_ultra_mode"));
                }
                else if (!Utils.isSupportExpanding() && !string.IsNullOrEmpty(SettingConfig.getCurrentPackageName()))
                {
                    if (SettingConfig.getIsGame())
                    {
                        mAlartDialog.changeNoticeDescription(ResourceCulture.GetString("magiclib_not_support_game"));
                    }
                    else
                    {
                        mAlartDialog.changeNoticeDescription(ResourceCulture.GetString("magiclib_use_in_game"));
                    }

                }
                // The setting is not written here; onClick acts on the dialog's answer using this
                // flag and TYPE.
                this.isSupportExpanding = false;
                this.TYPE = ClickType.CLICK_VIEW_SCALE;
                mAlartDialog.Show();
                mAlartDialog.Activate();
                return;
            }
            else if (Utils.isSupportExpanding() )
            {
                // Only reached when every check passed, so the stored value follows the checkbox
                // state as it stands after the click.
                SettingConfig.setExpanding(ancherModeCheckBox.CheckState != CheckState.Unchecked);
                settingOptionChange(SettingType.TYPE_VIEW_SCALE);
            }
        }

        private void huntModeCheckBox_clicked(object sender, EventArgs e)
        {

            // With no screen or no foreground package, the click is refused before any game check.
            if (SettingConfig.isScreenOff() || string.IsNullOrEmpty(SettingConfig.getCurrentPackageName()))
            {
                createAlertDialog();
                mAlartDialog.setAlartDialogType(AlartDialog.Type.TYPE_NOTIFY);
                if (SettingConfig.isScreenOff() || string.IsNullOrEmpty(SettingConfig.getCurrentPackageName()))
                {
                    mAlartDialog.changeNoticeDescription(ResourceCulture.GetString("magiclib_lockscreen"));
                }

                this.isSupportHuntingMode = false;
                mAlartDialog.Show();

                mAlartDialog.Activate();
                this.TYPE = ClickType.CLICK_HUNTMODE;

                return;
            }
            // Inside a game, only shooter games may change hunting mode; other games get a notice.
            if (SettingConfig.getIsGame())
            {
                if (Utils.isShooterGame())
                {
                    SettingConfig.openHuntingMode(huntModeCheckBox.CheckState != CheckState.Unchecked);
                    // The checkbox is read back from SettingConfig so it shows what was actually
                    // stored rather than what was clicked.
                    huntModeCheckBox.CheckState = SettingConfig.isHuntingMode() ? CheckState.Checked : CheckState.Unchecked;
                }
                else
                {
                    createAlertDialog();
                    mAlartDialog.setAlartDialogType(AlartDialog.Type.TYPE_NOTIFY);
                    mAlartDialog.changeNoticeDescription(ResourceCulture.GetString("magiclib_not_support_game"));


                    this.isSupportHuntingMode = false;
                    this.TYPE = ClickType.CLICK_HUNTMODE;
                    mAlartDialog.Show();
                    mAlartDialog.Activate();
                    return;
                }
            }
            else if (!string.IsNullOrEmpty(SettingConfig.getCurrentPackageName()) && this.huntModeCheckBox.CheckState != CheckState.Unchecked)
            {
                createAlertDialog();
                mAlartDialog.setAlartDialogType(AlartDialog.Type.TYPE_NOTIFY);
                mAlartDialog.changeNoticeDescription(ResourceCulture.GetString("magiclib_use_in_game"));

                this.isSupportHuntingMode = false;
                this.TYPE = ClickType.CLICK_HUNTMODE;
                mAlartDialog.Show();
                mAlartDialog.Activate();
                return;
            }
            // Reached after a shooter-game change, or after an unchecked box outside a game.
            settingOptionChange(SettingType.TYPE_HUNT_MODE);
        }

        /// <summary>
        /// This form ignores the shared settingClick callback.
        /// </summary>
        public override void settingClick(SettingBaseForm.SettingType settingType, int configType)
        {
            return;
        }

        /// <summary>
        /// Re-syncs both checkboxes from the stored config, overwriting any state left by a click.
        /// </summary>
        public override void refreshUI()
        {
            ancherModeCheckBox.CheckState = SettingConfig.isExpanding() ? CheckState.Checked : CheckState.Unchecked;
            huntModeCheckBox.CheckState = SettingConfig.isHuntingMode() ? CheckState.Checked : CheckState.Unchecked;
        }

        /// <summary>
        /// Receives the alert's button result. A negative answer always unchecks the box that
        /// raised the alert. A positive answer unchecks it when its support flag was cleared; for
        /// the view toggle with the flag still set, it applies the setting as a normal click would.
        /// </summary>
        public override void onClick(bool isPositiveButtonClick)
        {
            if (isPositiveButtonClick)
            {
                if (this.TYPE == ClickType.CLICK_VIEW_SCALE)
                {
                    if (this.isSupportExpanding)
                    {
                        SettingConfig.setExpanding(ancherModeCheckBox.CheckState != CheckState.Unchecked);
                        settingOptionChange(SettingType.TYPE_VIEW_SCALE);
                    }else
                    {
                        this.ancherModeCheckBox.CheckState = CheckState.Unchecked;
                    }
                }
                else if (this.TYPE == ClickType.CLICK_HUNTMODE)
                {
                    if (!this.isSupportHuntingMode)
                    {
                        this.huntModeCheckBox.CheckState = CheckState.Unchecked;
                    }
                }
            }
            else
            {
                if (TYPE == ClickType.CLICK_VIEW_SCALE)
                {
                    this.ancherModeCheckBox.CheckState = CheckState.Unchecked;
                }
                else if (TYPE == ClickType.CLICK_HUNTMODE)
                {
                    this.huntModeCheckBox.CheckState = CheckState.Unchecked;
                }
            }
            // Reset so that a later dialog answer with no pending toggle changes nothing.
            this.TYPE = ClickType.CLICK_VIEW_NONE;
        }
    }
}
