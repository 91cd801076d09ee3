/*
 * Keeps a settings form's radio groups (image quality, sound source, sound effect) and projection
 * checkboxes in step with SettingConfig. Click handlers write the chosen value into SettingConfig
 * and announce it through settingOptionChange. Quality, source and effect changes go through
 * settingClick, which skips repeats and blocks a second change of the same kind within 1500 ms.
 * refreshUI reads every stored value back into the controls, then calls showEvent, which shows or
 * hides sections by connection state and feature support and restacks the visible ones from the
 * top. When a change is blocked or needs confirmation, an alert dialog opens and TYPE records why,
 * so onClick knows whether to restore the controls or apply the change.
 */
using System;
using System.Text;
using SmartCastStudio.velvilix.commonutil;
using System.Windows.Forms;
using System.Drawing;
using SmartCastStudio.velvilix.commonui;

namespace SmartCastStudio.velvilix.settingwindow
{
    public partial class NormalSetting : SettingBaseForm
    {
        /// <summary>
        /// Records which interaction opened the alert dialog, so onClick can act on the answer;
        /// CLICK_VIEW_NONE means no dialog is pending.
        /// </summary>
        public enum ClickType
        {
            CLICK_VIEW_NONE,
            CLICK_VIEW_HIGH_FPS,
            CLICK_VIEW_VIDEO_SETTING,
            CLICK_VIEW_AUDIO_SETTING,
            CLICK_VIEW_AUDIO_EFFECT_SETTING,
            CLICK_VIEW_SINGLE_WINDOW,
        }

        /// <summary>
        /// Design-time location of the image quality heading, taken before showEvent moves
        /// anything. Whichever section comes first gets this top slot when every section above it
        /// is hidden.
        /// </summary>
        private Point imageQualityLabelPosition;

        /// <summary>
        /// Time of the last applied change for each kind, compared against the current
        /// Utils.CurrentTimeMillis reading in the 1500 ms guards. All start at 0, and each is
        /// stamped only when a change is stored, never when one is blocked.
        /// </summary>
        private long lastHighFPSSettingTime = 0;
        private long lastAudioSettingTime = 0;
        private long lastVideoSettingTime = 0;
        private long lastAudioEffectSettingTime = 0;

        /// <summary>
        /// Whether the frame rate limit checkbox is shown. showEvent computes it and
        /// reProjectSettingPosition reads it to decide whether the next checkbox stacks below it or
        /// skips its slot, so it must be set before that method runs.
        /// </summary>
        private bool limiteProjectVisiable = false;

        /// <summary>
        /// Pending dialog reason: set just before a dialog is shown, and put back to
        /// CLICK_VIEW_NONE at the end of onClick.
        /// </summary>
        private ClickType TYPE = ClickType.CLICK_VIEW_NONE;

        public NormalSetting()
        {
            InitializeComponent();
            // Read after InitializeComponent, so this is the location applied from the form's
            // resources.
            imageQualityLabelPosition = imageQuality.Location;
        }

        #region 点击事件
        /// <summary>
        /// The five quality buttons map to stored video values through two tables chosen by
        /// isSupportSuperFast. With it: extremeClarity 4, ultraHighDefinition 0, highDefinition 3.
        /// Without it: extremeClarity 3, ultraHighDefinition 4, highDefinition 0.
        /// standardDefinition is 1 and flow is 2 in both cases. changeVideoCheck holds the inverse
        /// of these tables, so the two must be edited together.
        /// </summary>
        private void on_autoQua_clicked(object sender, EventArgs e)
        {
            settingClick(SettingType.TYPE_VIDEO, SettingConfig.isSupportSuperFast() ? 4 : 3);
        }

        private void on_heightQua_clicked(object sender, EventArgs e)
        {
            settingClick(SettingType.TYPE_VIDEO, SettingConfig.isSupportSuperFast() ? 3 : 0);
        }

        private void on_anchorQua_clicked(object sender, EventArgs e)
        {
            settingClick(SettingType.TYPE_VIDEO, SettingConfig.isSupportSuperFast() ? 0 : 4);
        }

        private void on_lowerQua_clicked(object sender, EventArgs e)
        {
            settingClick(SettingType.TYPE_VIDEO, 1);
        }

        private void on_fluent_clicked(object sender, EventArgs e)
        {
            settingClick(SettingType.TYPE_VIDEO, 2);
        }

        /// <summary>
        /// Sound source values: none 0, system plus microphone 1, system 2, microphone 3.
        /// changeAudioCheck maps them back and must stay in step with these handlers.
        /// </summary>
        private void on_noneSource_clicked(object sender, EventArgs e)
        {
            settingClick(SettingType.TYPE_AUDIO, 0);
        }

        private void on_systemSource_clicked(object sender, EventArgs e)
        {
            settingClick(SettingType.TYPE_AUDIO, 2);
        }

        private void on_micSource_clicked(object sender, EventArgs e)
        {
            settingClick(SettingType.TYPE_AUDIO, 3);
        }

        private void on_bothOfAll_clicked(object sender, EventArgs e)
        {
            settingClick(SettingType.TYPE_AUDIO, 1);
        }


        /// <summary>
        /// The quick-switch guard fires only when the box has just become checked. Turning it on
        /// within 1500 ms of the last stored change opens a notify dialog, and a positive answer in
        /// onClick unchecks the box again. Turning it off is never blocked.
        /// </summary>
        private void highRate_clicked(object sender, EventArgs e)
        {
            long time = Utils.CurrentTimeMillis();
            if (highRate.CheckState == CheckState.Checked && ((time - lastHighFPSSettingTime) < 1500))
            {
                TYPE = ClickType.CLICK_VIEW_HIGH_FPS;
                createAlertDialog();
                mAlartDialog.setAlartDialogType(AlartDialog.Type.TYPE_NOTIFY);
                mAlartDialog.changeNoticeDescription(ResourceCulture.GetString(@"normal_switch_quick"));
                mAlartDialog.Show();
                mAlartDialog.Activate();
                return;
            }

            // A change is stored only on a wireless link, and only when the box differs from the
            // stored value. When not wireless, the box flips but nothing is stored or announced.
            if (m_isWireless && (highRate.CheckState == CheckState.Checked) != SettingConfig.isHightFps())
            {
                lastHighFPSSettingTime = time;
                SettingConfig.setHightFps(highRate.CheckState == CheckState.Checked);
                settingOptionChange(SettingType.TYPE_HEIGH_FPS);
                // Re-reads the stored value after announcing it, so the box shows what
                // SettingConfig holds after settingOptionChange rather than the raw click.
                highRate.CheckState = SettingConfig.isHightFps() ? CheckState.Checked : CheckState.Unchecked;
            }
        }


        /// <summary>
        /// These checkbox handlers have no duplicate check or time guard. Every click stores the
        /// box's state and announces the matching SettingType, even when the value is unchanged.
        /// </summary>
        private void showComputeFPS_clicked(object sender, EventArgs e)
        {
            SettingConfig.setShowFps(showComputeFPS.CheckState == CheckState.Checked);
            settingOptionChange(SettingType.TYPE_FRAME_RATE);
        }

        private void limiteProjectRate_clicked(object sender, EventArgs e)
        {
            SettingConfig.setFpsControl(limiteProjectRate.CheckState == CheckState.Checked);
            settingOptionChange(SettingType.TYPE_FPS);
        }

        private void openLiveOptimization_clicked(object sender, EventArgs e)
        {
            SettingConfig.setAnchorMode(openLiveOptimization.CheckState == CheckState.Checked);
            settingOptionChange(SettingType.TYPE_ANCHOR_MODE);
        }

        private void delayCloseWindow_clicked(object sender, EventArgs e)
        {
            SettingConfig.setAutoConnected(delayCloseWindow.CheckState == CheckState.Checked);
            settingOptionChange(SettingType.TYPE_AUTO_CONNECTED);
        }

        /// <summary>
        /// While disconnected the change applies at once. While connected, the user must confirm it
        /// in a choose dialog and nothing is stored here. onClick then either applies it, after
        /// setClosing(true), or puts the box back to the stored value.
        /// </summary>
        private void singleWindow_clicked(object sender, EventArgs e)
        {
            if (!isConnected)
            {
                SettingConfig.setSingleWindow(singleWindow.CheckState == CheckState.Checked);
                settingOptionChange(SettingType.TYPE_SINGLE_MODE);
            }
            else
            {
                // A click that lands back on the stored state opens no dialog.
                if ((singleWindow.CheckState == CheckState.Checked) == SettingConfig.singleWindow())
                {
                    return;
                }
                TYPE = ClickType.CLICK_VIEW_SINGLE_WINDOW;
                createAlertDialog();
                mAlartDialog.setAlartDialogType(AlartDialog.Type.TYPE_CHOOSE);
                mAlartDialog.changeNoticeDescription(ResourceCulture.GetString(@"normal_need_reconnect"));
                mAlartDialog.Show();
                mAlartDialog.Activate();
            }
        }

        private void privacyMode_clicked(object sender, EventArgs e)
        {
            SettingConfig.setPrivacyType(privacyMode.CheckState == CheckState.Checked);
            settingOptionChange(SettingType.TYPE_PRIVACY_TYPE);

        }
        #endregion

        #region 改变状态
        /// <summary>
        /// Checks the radio button for the stored sound source. A value outside 0 to 3 checks
        /// nothing and leaves the previous selection in place.
        /// </summary>
        private void changeAudioCheck()
        {
            switch (SettingConfig.getAudioSourceValue())
            {
                case 0:
                    none.Checked = true;
                    break;
                case 3:
                    micphone.Checked = true;
                    break;
                case 2:
                    systemSound.Checked = true;
                    break;
                case 1:
                    systemAndMicrophone.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Inverse of the video click handlers. Example: a stored 3 checks highDefinition when
        /// isSupportSuperFast is true, and the same 3 checks extremeClarity when it is false.
        /// Values outside 0 to 4 check nothing.
        /// </summary>
        private void changeVideoCheck()
        {
            switch (SettingConfig.getDisplayQuaValue())
            {
                case 3:
                    if (!SettingConfig.isSupportSuperFast())
                    {
                        extremeClarity.Checked = true;
                    }
                    else
                    {
                        highDefinition.Checked = true;
                    }
                    break;
                case 4:
                    if (!SettingConfig.isSupportSuperFast())
                    {
                        ultraHighDefinition.Checked = true;
                    }
                    else
                    {
                        extremeClarity.Checked = true;
                    }
                    break;
                case 0:
                    if (!SettingConfig.isSupportSuperFast())
                    {
                        highDefinition.Checked = true;
                    }
                    else
                    {
                        ultraHighDefinition.Checked = true;
                    }
                    break;
                case 1:
                    standardDefinition.Checked = true;
                    break;
                case 2:
                    flow.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Clears all seven effect buttons, checks the stored one, then runs its click handler.
        /// That handler calls settingClick with the value already stored, which returns before the
        /// time check, so nothing is rewritten or announced. What remains is the handler setting
        /// isReInitFilter and audioEffectStepIndex. Example: a stored 4 checks step2RadioButton,
        /// settingClick(TYPE_AUDIO_EFFECT, 4) returns at once, and audioEffectStepIndex becomes 2.
        /// </summary>
        private void changeAudioEffectCheck()
        {
            resetAudioEffectUIState();
            switch (SettingConfig.getAudioEffect())
            {
                case 0:
                    externalEffects.Checked = true;
                    on_defaultEffect_clicked(null, null);
                    break;
                case 1:
                    shotteEffect.Checked = true;
                    on_shootingEffect_clicked(null, null);
                    break;
                case 2:
                    headSetEffect.Checked = true;
                    on_headset_clicked(null, null);
                    break;
                case 3:
                    step1RadioButton.Checked = true;
                    on_step1_clicked(null, null);
                    break;
                case 4:
                    step2RadioButton.Checked = true;
                    on_step2_clicked(null, null);
                    break;
                case 5:
                    step3RadioButton.Checked = true;
                    on_step3_clicked(null, null);
                    break;
                case 6:
                    step4RadioButton.Checked = true;
                    on_step4_clicked(null, null);
                    break;
            }
        }

        /// <summary>
        /// Pulls every stored value into the controls, then lays the form out through showEvent.
        /// Any exception is swallowed, so a failure partway leaves later controls unsynced and
        /// skips the layout pass.
        /// </summary>
        public override void refreshUI()
        {
            try
            {
                changeAudioCheck();
                changeVideoCheck();
                changeAudioEffectCheck();

                showComputeFPS.CheckState = SettingConfig.isShowFps() ? CheckState.Checked : CheckState.Unchecked;
                limiteProjectRate.CheckState = SettingConfig.isFpsControl() ? CheckState.Checked : CheckState.Unchecked;
                openLiveOptimization.CheckState = SettingConfig.isAnchorMode() ? CheckState.Checked : CheckState.Unchecked;
                delayCloseWindow.CheckState = SettingConfig.isAutoConnected() ? CheckState.Checked : CheckState.Unchecked;
                singleWindow.CheckState = SettingConfig.singleWindow() ? CheckState.Checked : CheckState.Unchecked;
                privacyMode.CheckState = SettingConfig.isPrivacyed() ? CheckState.Checked : CheckState.Unchecked;
                highRate.CheckState = SettingConfig.isHightFps() ? CheckState.Checked : CheckState.Unchecked;

                //ActiveControl是一个窗口获得焦点的控件
                //如果是置空操作，那么窗口内任何控件都不能获取到焦点
                this.ActiveControl = null;
                // The step effect row is hidden on every refresh; showEvent then sizes the effect
                // panel to soundEffectTable's height alone.
                projectSounfStepEffectTable.Hide();
                showEvent();
            }
            catch
            {

            }

        }

        /// <summary>
        /// Decides visibility from isConnected, m_isWireless, WindowUtils.RefreshRate and
        /// SettingConfig feature flags, then restacks the sections top to bottom. Each section
        /// heading goes 10 px below the bottom of the nearest visible panel above it, or to
        /// imageQualityLabelPosition when none is visible. A matching re...Position helper then
        /// hangs the section's split line and panel beneath the heading.
        /// </summary>
        private void showEvent()
        {
            LoggerUtils.Info(@"GalbeVoSettingDialog showEvent isSupportFpsLimitFeature : " + SettingConfig.isSupportFpsLimitFeature()
				+ @",m_isWireless : " + m_isWireless + @",info.getRefreshRate : " + WindowUtils.RefreshRate + @",isConnected:" + isConnected);
			// Shown only on a wired connection, with the feature supported and a display refresh
			// rate above 60. It is computed before any layout because reProjectSettingPosition
			// reads it, including on the disconnected path, where it always comes out false.
			limiteProjectVisiable = SettingConfig.isSupportFpsLimitFeature() && !m_isWireless && WindowUtils.RefreshRate > 60 && isConnected;
            limiteProjectRate.Visible = limiteProjectVisiable;

            singleWindowNotice.Visible = false;
			if (isConnected)
            {
                bool imageQualityVisable = SettingConfig.isSupportVideoAndAudioFeature() && m_isWireless;
                imageQuality.Visible = imageQualityVisable;
                imageQualityPanel.Visible = imageQualityVisable;
                imageQualitySpliteLine.Visible = imageQualityVisable;

                bool soudSourceVisiable = SettingConfig.isSupportVideoAndAudioFeature() && SettingConfig.isShowAudioView();
                soundSource.Visible = soudSourceVisiable;
                soundSourceSplitLine.Visible = soudSourceVisiable;
                soundSourcePanel.Visible = soudSourceVisiable;

                // Running Y for the next heading. Example: a panel at Y 40 with height 30 gives 40
                // + 30 + 10 = 80.
                int lastPositionY = 0;

                // The sound source heading takes the top slot when image quality is hidden, else
                // sits 10 px below the image quality panel. Its helper runs in both cases, so the
                // split line and panel follow the heading.
                if (!imageQualityVisable)
                {
                    soundSource.Location = imageQualityLabelPosition;
                    reSoundSourceProjectSettingPosition();
                }
                else
                {
                    lastPositionY = imageQualityPanel.Location.Y + imageQualityPanel.Height + 10;
                    soundSource.Location = new Point(soundSource.Location.X, lastPositionY);
                    reSoundSourceProjectSettingPosition();
                }

                bool projectSoundEffectVisable = SettingConfig.isSupportAudioEffectFeature() && SettingConfig.isShowAudioView();
                projectionSoundEffect.Visible = projectSoundEffectVisable;
                soundEffectSplitLine.Visible = projectSoundEffectVisable;
                projectSoundEffectPanel.Visible = projectSoundEffectVisable;
                // Keeps the panel's width but takes only soundEffectTable's height, in line with
                // the step table hidden in refreshUI.
                projectSoundEffectPanel.Size = new Size(projectSoundEffectPanel.Width, soundEffectTable.Height);

                // Each of the chains below picks the nearest visible section above. Their
                // conditions cover every combination, so each heading is always placed, even when
                // its own section is hidden.
                if (soudSourceVisiable)
                {
                    lastPositionY = soundSourcePanel.Location.Y + soundSourcePanel.Height + 10;
                    projectionSoundEffect.Location = new Point(projectionSoundEffect.Location.X, lastPositionY);
                    reSoundEffectProjectSettingPosition();
                }
                else if (!imageQualityVisable && !soudSourceVisiable)
                {
                    projectionSoundEffect.Location = imageQualityLabelPosition;
                    reSoundEffectProjectSettingPosition();
                }
                else if (imageQualityVisable && !soudSourceVisiable)
                {
                    lastPositionY = imageQualityPanel.Height + imageQualityPanel.Location.Y + 10;
                    projectionSoundEffect.Location = new Point(projectionSoundEffect.Location.X, lastPositionY);
                    reSoundEffectProjectSettingPosition();
                }


                // The wireless projection section needs high FPS support, a wireless link and the
                // isShowFPSViewFromPhone flag.
                bool vodeSizeVisable = SettingConfig.isSupportHighFPS() && m_isWireless && SettingConfig.isShowFPSViewFromPhone();
                wirelessScreenProjection.Visible = vodeSizeVisable;
                wirelessProjectionPanel.Visible = vodeSizeVisable;
                wirelessProjectionSplitLine.Visible = vodeSizeVisable;

                // The high frame rate box is enabled only above 60 Hz. Its notice is drawn darker
                // (0x5F) when the box is disabled, and in 0xAF otherwise, the same 175 grey the
                // designer gives other labels.
                if (WindowUtils.RefreshRate <= 60)
                {
                    highRate.Enabled = false;
                    highRateNotice.ForeColor = Color.FromArgb(0x5F, 0x5F, 0x5F);
                }
                else
                {
                    highRate.Enabled = true;
                    highRateNotice.ForeColor = Color.FromArgb(0xAF, 0xAF, 0xAF);
                }

                if (projectSoundEffectVisable)
                {
                    lastPositionY = projectSoundEffectPanel.Location.Y + projectSoundEffectPanel.Height + 10;
                    wirelessScreenProjection.Location = new Point(wirelessScreenProjection.Location.X, lastPositionY);
                    reWirelessProjectSettingPosition();
                }
                else if (soudSourceVisiable && !projectSoundEffectVisable)
                {
                    lastPositionY = soundSourcePanel.Location.Y + soundSourcePanel.Height + 10;
                    wirelessScreenProjection.Location = new Point(wirelessScreenProjection.Location.X, lastPositionY);
                    reWirelessProjectSettingPosition();
                }
                else if (imageQualityVisable && !soudSourceVisiable && !projectSoundEffectVisable)
                {
                    lastPositionY = imageQualityPanel.Height + imageQualityPanel.Location.Y + 10;
                    wirelessScreenProjection.Location = new Point(wirelessScreenProjection.Location.X, lastPositionY);
                    reWirelessProjectSettingPosition();
                }
                else if (!imageQualityVisable && !soudSourceVisiable && !projectSoundEffectVisable)
                {
                    wirelessScreenProjection.Location = imageQualityLabelPosition;
                    reWirelessProjectSettingPosition();
                }


                // The delayed-close option appears only on a wired connection, in both branches,
                // and its Checked state is resynced here as well.
                delayCloseWindow.Visible = !m_isWireless;
                delayCloseWindowNotice.Visible = !m_isWireless;
                delayCloseWindow.Checked = SettingConfig.isAutoConnected();

                if (!SettingConfig.isSupportPrivacyedMode())
                {
                    privacyMode.Visible = false;
                    privacyModeNotice.Visible = false;
                }
                else
                {
                    privacyMode.Visible = true;
                    privacyModeNotice.Visible = true;
                }



                // The projection settings heading sits 20 px below the wireless panel, but 10 px
                // below any other section.
                if (vodeSizeVisable)
                {
                    lastPositionY = wirelessProjectionPanel.Location.Y + wirelessProjectionPanel.Height + 20;
                    projectionSetting.Location = new Point(projectionSetting.Location.X, lastPositionY);
                    reProjectSettingPosition();
                }
                else if (projectSoundEffectVisable && !vodeSizeVisable)
                {
                    lastPositionY = projectSoundEffectPanel.Location.Y + projectSoundEffectPanel.Height + 10;
                    projectionSetting.Location = new Point(projectionSetting.Location.X, lastPositionY);
                    reProjectSettingPosition();
                }
                else if (soudSourceVisiable && !projectSoundEffectVisable && !vodeSizeVisable)
                {
                    lastPositionY = soundSourcePanel.Height + soundSourcePanel.Location.Y + 10;
                    projectionSetting.Location = new Point(projectionSetting.Location.X, lastPositionY);
                    reProjectSettingPosition();
                }
                else if (imageQualityVisable && !soudSourceVisiable && !projectSoundEffectVisable && !vodeSizeVisable)
                {
                    lastPositionY = imageQualityPanel.Height + imageQualityPanel.Location.Y + 10;
                    projectionSetting.Location = new Point(projectionSetting.Location.X, lastPositionY);
                    reProjectSettingPosition();
                }
                else if (!imageQualityVisable && !soudSourceVisiable && !projectSoundEffectVisable && !vodeSizeVisable)
                {
                    projectionSetting.Location = imageQualityLabelPosition;
                    reProjectSettingPosition();
                }
            }
            else
            {
                // Disconnected: every section above the projection settings is hidden, privacy
                // mode too, and the projection settings move to the top slot.
                imageQuality.Visible = false;
                imageQualityPanel.Visible = false;
                imageQualitySpliteLine.Visible = false;

                soundSource.Visible = false;
                soundSourceSplitLine.Visible = false;
                soundSourcePanel.Visible = false;

                projectionSoundEffect.Visible = false;
                soundEffectSplitLine.Visible = false;
                projectSoundEffectPanel.Visible = false;

                wirelessScreenProjection.Visible = false;
                wirelessProjectionPanel.Visible = false;
                wirelessProjectionSplitLine.Visible = false;

                delayCloseWindow.Visible = !m_isWireless;
                delayCloseWindowNotice.Visible = !m_isWireless;
                delayCloseWindow.Checked = SettingConfig.isAutoConnected();

                privacyMode.Visible = false;
                privacyModeNotice.Visible = false;
                projectionSetting.Location = imageQualityLabelPosition;
                reProjectSettingPosition();
            }

            //更改扩展超清的文字
            if (SettingConfig.isSupportSuperFast())
            {
                // These captions are set on every showEvent, connected or not, so the button
                // labels follow isSupportSuperFast just as the value tables in the click handlers
                // do.
                extremeClarity.Text = ResourceCulture.GetString(@"normal_quality_extreme");
                ultraHighDefinition.Text = ResourceCulture.GetString(@"normal_quality_super");
            }
            else
            {
                extremeClarity.Text = ResourceCulture.GetString(@"normal_quality_auto");
                ultraHighDefinition.Text = ResourceCulture.GetString(@"normal_quality_extreme");
            }

            //更改外放显示
            if (SettingConfig.isSupportDtsEffect())
            {
                // externalEffects still stores value 0 either way; only its caption depends on
                // isSupportDtsEffect.
                externalEffects.Text = ResourceCulture.GetString(@"normal_sound_speaker");
            }
            else
            {
                externalEffects.Text = ResourceCulture.GetString(@"normal_sound_default");
            }
        }

        private void reSoundEffectProjectSettingPosition()
        {
            soundEffectSplitLine.Location = new Point(soundEffectSplitLine.Location.X, projectionSoundEffect.Location.Y + projectionSoundEffect.Height + 5);
            projectSoundEffectPanel.Location = new Point(projectSoundEffectPanel.Location.X, soundEffectSplitLine.Location.Y + soundEffectSplitLine.Height);
        }

        /// <summary>
        /// Same spacing for the sound source section. It reads soundSource's location, so it must
        /// be called after that heading moves.
        /// </summary>
        private void reSoundSourceProjectSettingPosition()
        {
            soundSourceSplitLine.Location = new Point(soundSourceSplitLine.Location.X, soundSource.Location.Y + soundSource.Height + 5);
            soundSourcePanel.Location = new Point(soundSourcePanel.Location.X, soundSourceSplitLine.Location.Y + soundSourceSplitLine.Height);
        }

        private void reWirelessProjectSettingPosition()
        {
            wirelessProjectionSplitLine.Location = new Point(wirelessProjectionSplitLine.Location.X, wirelessScreenProjection.Location.Y + wirelessScreenProjection.Height + 5);
            wirelessProjectionPanel.Location = new Point(wirelessProjectionPanel.Location.X, wirelessProjectionSplitLine.Location.Y + wirelessProjectionSplitLine.Height);
        }

        /// <summary>
        /// Stacks the projection checkboxes 10 px apart under the heading. limiteProjectRate always
        /// gets a slot computed, but when limiteProjectVisiable is false openLiveOptimization skips
        /// past it, so the hidden box takes no space.
        /// </summary>
        private void reProjectSettingPosition()
        {
            // The split line takes its X from the heading, while the other controls here keep
            // their own X.
            projectionSettingSplitLine.Location = new Point(projectionSetting.Location.X, projectionSetting.Location.Y + projectionSetting.Height + 5);
            showComputeFPS.Location = new Point(showComputeFPS.Location.X, projectionSettingSplitLine.Location.Y + projectionSettingSplitLine.Height + 10);
            limiteProjectRate.Location = new Point(limiteProjectRate.Location.X, showComputeFPS.Location.Y + showComputeFPS.Height + 10);
            if (limiteProjectVisiable)
            {
                openLiveOptimization.Location = new Point(openLiveOptimization.Location.X, limiteProjectRate.Location.Y + limiteProjectRate.Height + 10);
            }
            else
            {
                openLiveOptimization.Location = new Point(openLiveOptimization.Location.X, showComputeFPS.Location.Y + showComputeFPS.Height + 10);
            }
            
            delayCloseWindow.Location = new Point(delayCloseWindow.Location.X, openLiveOptimization.Location.Y + openLiveOptimization.Height + 10);
            delayCloseWindowNotice.Location = new Point(delayCloseWindowNotice.Location.X, delayCloseWindow.Location.Y + delayCloseWindow.Height + 10);

            // singleWindow goes under the delayed-close notice when disconnected or wired. On a
            // connected wireless link, where the delayed-close controls are hidden, it goes
            // straight under openLiveOptimization.
            if (!isConnected || !m_isWireless)
            {
                singleWindow.Location = new Point(singleWindow.Location.X, delayCloseWindowNotice.Location.Y + delayCloseWindowNotice.Height + 10);
            }
            else
            {
                singleWindow.Location = new Point(singleWindow.Location.X, openLiveOptimization.Location.Y + openLiveOptimization.Height + 10);
            }

            // Privacy mode follows singleWindow whether or not it is visible.
            privacyMode.Location = new Point(privacyMode.Location.X, singleWindow.Location.Y + singleWindow.Height + 10);
            privacyModeNotice.Location = new Point(privacyModeNotice.Location.X, privacyMode.Location.Y + privacyMode.Height + 10);
        }
        #endregion

        #region 设置音效
        /// <summary>
        /// Shows headSetEffect only when isSupportHeadSetEffect is true, and unchecks all seven
        /// effect buttons. Each handler calls this before checking its own button, which keeps at
        /// most one checked across both tables.
        /// </summary>
        private void resetAudioEffectUIState()
        {
            if (!SettingConfig.isSupportHeadSetEffect())
            {
                headSetEffect.Visible = false;
            }
            else
            {
                headSetEffect.Visible = true;
            }

            externalEffects.Checked = false;
            shotteEffect.Checked = false;
            headSetEffect.Checked = false;

            step1RadioButton.Checked = false;
            step2RadioButton.Checked = false;
            step3RadioButton.Checked = false;
            step4RadioButton.Checked = false;
        }

        /// <summary>
        /// Effect values: default 0, shooting 1, headset 2, steps 3 to 6. Each handler sets
        /// isReInitFilter and audioEffectStepIndex after settingClick returns, even when
        /// settingClick skipped or blocked the change.
        /// </summary>
        private void on_defaultEffect_clicked(object sender, EventArgs e)
        {
            resetAudioEffectUIState();
            externalEffects.Checked = true;

            settingClick(SettingType.TYPE_AUDIO_EFFECT, 0);
            SettingConfig.isReInitFilter = true;
            SettingConfig.audioEffectStepIndex = 0;
        }


        private void on_shootingEffect_clicked(object sender, EventArgs e)
        {
            resetAudioEffectUIState();
            shotteEffect.Checked = true;

            settingClick(SettingType.TYPE_AUDIO_EFFECT, 1);
            SettingConfig.isReInitFilter = true;
            SettingConfig.audioEffectStepIndex = 0;
        }

        private void on_headset_clicked(object sender, EventArgs e)
        {
            resetAudioEffectUIState();
            headSetEffect.Checked = true;

            settingClick(SettingType.TYPE_AUDIO_EFFECT, 2);
            SettingConfig.isReInitFilter = true;
            SettingConfig.audioEffectStepIndex = 0;
        }

        private void on_step1_clicked(object sender, EventArgs e)
        {
            resetAudioEffectUIState();
            step1RadioButton.Checked = true;

            settingClick(SettingType.TYPE_AUDIO_EFFECT, 3);
            SettingConfig.isReInitFilter = true;
            // Step index is 0 for the three named effects, 1 for step1 and step3, and 2 for step2
            // and step4.
            SettingConfig.audioEffectStepIndex = 1;
        }

        private void on_step2_clicked(object sender, EventArgs e)
        {
            resetAudioEffectUIState();
            step2RadioButton.Checked = true;

            settingClick(SettingType.TYPE_AUDIO_EFFECT, 4);
            SettingConfig.isReInitFilter = true;
            SettingConfig.audioEffectStepIndex = 2;
        }

        private void on_step3_clicked(object sender, EventArgs e)
        {
            resetAudioEffectUIState();
            step3RadioButton.Checked = true;

            settingClick(SettingType.TYPE_AUDIO_EFFECT, 5);
            SettingConfig.isReInitFilter = true;
            SettingConfig.audioEffectStepIndex = 1;
        }

        private void on_step4_clicked(object sender, EventArgs e)
        {
			resetAudioEffectUIState();
			step4RadioButton.Checked = true;

            settingClick(SettingType.TYPE_AUDIO_EFFECT, 6);
            SettingConfig.isReInitFilter = true;
            SettingConfig.audioEffectStepIndex = 2;
        }
        #endregion

        #region 设置
        public override void settingClick(SettingType settingType, int configType)
        {
            // Rapid-change guard, 1500 ms per kind (audio, video, audio effect). A click on the
            // value already stored returns before the time check, so it is never blocked and does
            // not restart the window. The stamp moves only when a change is applied: applied at
            // 10000, a click at 11200 is blocked (1200 < 1500), one at 11600 goes through.
            // The notify dialog is prepared only while connected. It is shown only when a change
            // is blocked.
            if (isConnected)
            {
                createAlertDialog();
                mAlartDialog.setAlartDialogType(AlartDialog.Type.TYPE_NOTIFY);
                mAlartDialog.changeNoticeDescription(ResourceCulture.GetString(@"normal_switch_quick"));
            }
            
            // The three branches differ only in getter, setter, timestamp field and ClickType, so
            // any change to the guard must be made in all three.
            if (settingType == SettingBaseForm.SettingType.TYPE_AUDIO)
            {
                int audioValue = SettingConfig.getAudioSourceValue();
                if (configType == audioValue)
                {
                    return;
                }
                long time = Utils.CurrentTimeMillis();
				if ((time - lastAudioSettingTime) < 1500)
				{
					TYPE = ClickType.CLICK_VIEW_AUDIO_SETTING;
					// The clicked radio button stays checked on screen while the change is
					// blocked; a positive answer in onClick re-checks the button for the stored
					// value.
					mAlartDialog.Show();
				    mAlartDialog.Activate();
					return;
				}
				lastAudioSettingTime = time;
				SettingConfig.setAudioSourceValue(configType);
			}
            else if (settingType == SettingType.TYPE_VIDEO)
            {
                int videoValue = SettingConfig.getDisplayQuaValue();
                if (configType == videoValue)
                {
                    return;
                }
                long time = Utils.CurrentTimeMillis();
				if ((time - lastVideoSettingTime) < 1500)
				{
					TYPE = ClickType.CLICK_VIEW_VIDEO_SETTING;
					mAlartDialog.Show();
					mAlartDialog.Activate();
					return;
				}
				lastVideoSettingTime = time;
				SettingConfig.setDisplayQuaValue(configType);
			}
            else if (settingType == SettingType.TYPE_AUDIO_EFFECT)
            {
                int audioEffect = SettingConfig.getAudioEffect();
                if (configType == audioEffect)
                {
                    return;
                }
                long time = Utils.CurrentTimeMillis();
				if ((time - lastAudioEffectSettingTime) < 1500)
				{
					TYPE = ClickType.CLICK_VIEW_AUDIO_EFFECT_SETTING;
					mAlartDialog.Show();
					mAlartDialog.Activate();
					return;
				}
				lastAudioEffectSettingTime = time;
				SettingConfig.setAudioEffect(configType);
			}

			// Reached only after one of the three kinds stored a change, or directly for any other
			// SettingType, which skips both the duplicate check and the time guard.
			settingOptionChange(settingType);
        }

        /// <summary>
        /// Dialog callback. For the three radio kinds, a positive answer re-checks the button of
        /// the value still stored, undoing the blocked click on screen. Example: source stored as 2
        /// and microphone (3) clicked within 1500 ms: the dialog shows, and OK checks systemSound
        /// again.
        /// </summary>
        public override void onClick(bool isPositiveButtonClick)
        {
            if (isPositiveButtonClick)
            {
                // A blocked high FPS switch is undone by unchecking, since its guard fires only on
                // a check.
                if (TYPE == ClickType.CLICK_VIEW_HIGH_FPS)
                {
                    highRate.CheckState = CheckState.Unchecked;
                }
                else if (TYPE == ClickType.CLICK_VIEW_AUDIO_SETTING)
                {
                    changeAudioCheck();
                }
                else if (TYPE == ClickType.CLICK_VIEW_VIDEO_SETTING)
                {
                    changeVideoCheck();
                }
                else if (TYPE == ClickType.CLICK_VIEW_AUDIO_EFFECT_SETTING)
                {
                    changeAudioEffectCheck();
                }
                else if (TYPE == ClickType.CLICK_VIEW_SINGLE_WINDOW)
                {
                    // Only a confirmed single-window switch sets the closing state; it then stores
                    // and announces the box's state.
                    SettingConfig.setClosing(true);
                    SettingConfig.setSingleWindow(singleWindow.CheckState == CheckState.Checked);
                    settingOptionChange(SettingType.TYPE_SINGLE_MODE);
                }
            }
            else
            {
                // A declined single-window switch restores the box from the stored value; the
                // other kinds ignore a negative answer.
                if (TYPE == ClickType.CLICK_VIEW_SINGLE_WINDOW)
                {
                    singleWindow.CheckState = SettingConfig.singleWindow() ? CheckState.Checked : CheckState.Unchecked;
                }
            }
            // Cleared after every answer, so a later dialog cannot act on a stale reason.
            TYPE = ClickType.CLICK_VIEW_NONE;
        }
        #endregion
    }
}
