namespace SmartCastStudio.velvilix.settingwindow
{
    partial class NormalSetting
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NormalSetting));
            this.imageQualityPanel = new System.Windows.Forms.Panel();
            this.imageQualityTable = new System.Windows.Forms.TableLayoutPanel();
            this.extremeClarity = new SmartCastStudio.velvilix.commonui.NRadioButton();
            this.ultraHighDefinition = new SmartCastStudio.velvilix.commonui.NRadioButton();
            this.highDefinition = new SmartCastStudio.velvilix.commonui.NRadioButton();
            this.standardDefinition = new SmartCastStudio.velvilix.commonui.NRadioButton();
            this.flow = new SmartCastStudio.velvilix.commonui.NRadioButton();
            this.imageQuality = new System.Windows.Forms.Label();
            this.imageQualitySpliteLine = new System.Windows.Forms.Panel();
            this.soundSourcePanel = new System.Windows.Forms.Panel();
            this.soundSourcTable = new System.Windows.Forms.TableLayoutPanel();
            this.systemAndMicrophone = new SmartCastStudio.velvilix.commonui.NRadioButton();
            this.systemSound = new SmartCastStudio.velvilix.commonui.NRadioButton();
            this.micphone = new SmartCastStudio.velvilix.commonui.NRadioButton();
            this.none = new SmartCastStudio.velvilix.commonui.NRadioButton();
            this.soundSource = new System.Windows.Forms.Label();
            this.soundSourceSplitLine = new System.Windows.Forms.Panel();
            this.projectSoundEffectPanel = new System.Windows.Forms.Panel();
            this.projectSounfStepEffectTable = new System.Windows.Forms.TableLayoutPanel();
            this.step1RadioButton = new SmartCastStudio.velvilix.commonui.NRadioButton();
            this.step2RadioButton = new SmartCastStudio.velvilix.commonui.NRadioButton();
            this.step3RadioButton = new SmartCastStudio.velvilix.commonui.NRadioButton();
            this.step4RadioButton = new SmartCastStudio.velvilix.commonui.NRadioButton();
            this.soundEffectTable = new System.Windows.Forms.TableLayoutPanel();
            this.externalEffects = new SmartCastStudio.velvilix.commonui.NRadioButton();
            this.shotteEffect = new SmartCastStudio.velvilix.commonui.NRadioButton();
            this.headSetEffect = new SmartCastStudio.velvilix.commonui.NRadioButton();
            this.projectionSoundEffect = new System.Windows.Forms.Label();
            this.soundEffectSplitLine = new System.Windows.Forms.Panel();
            this.wirelessScreenProjection = new System.Windows.Forms.Label();
            this.wirelessProjectionSplitLine = new System.Windows.Forms.Panel();
            this.wirelessProjectionPanel = new System.Windows.Forms.Panel();
            this.wirelessProjectTable = new System.Windows.Forms.TableLayoutPanel();
            this.highRateNotice = new System.Windows.Forms.Label();
            this.highRate = new SmartCastStudio.velvilix.commonui.NCheckBox();
            this.projectionSetting = new System.Windows.Forms.Label();
            this.projectionSettingSplitLine = new System.Windows.Forms.Panel();
            this.showComputeFPS = new SmartCastStudio.velvilix.commonui.NCheckBox();
            this.limiteProjectRate = new SmartCastStudio.velvilix.commonui.NCheckBox();
            this.openLiveOptimization = new SmartCastStudio.velvilix.commonui.NCheckBox();
            this.delayCloseWindow = new SmartCastStudio.velvilix.commonui.NCheckBox();
            this.delayCloseWindowNotice = new System.Windows.Forms.Label();
            this.singleWindow = new SmartCastStudio.velvilix.commonui.NCheckBox();
            this.singleWindowNotice = new System.Windows.Forms.Label();
            this.privacyMode = new SmartCastStudio.velvilix.commonui.NCheckBox();
            this.privacyModeNotice = new System.Windows.Forms.Label();
            this.imageQualityPanel.SuspendLayout();
            this.imageQualityTable.SuspendLayout();
            this.soundSourcePanel.SuspendLayout();
            this.soundSourcTable.SuspendLayout();
            this.projectSoundEffectPanel.SuspendLayout();
            this.projectSounfStepEffectTable.SuspendLayout();
            this.soundEffectTable.SuspendLayout();
            this.wirelessProjectionPanel.SuspendLayout();
            this.wirelessProjectTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageQualityPanel
            // 
            resources.ApplyResources(this.imageQualityPanel, "imageQualityPanel");
            this.imageQualityPanel.Controls.Add(this.imageQualityTable);
            this.imageQualityPanel.Name = "imageQualityPanel";
            // 
            // imageQualityTable
            // 
            resources.ApplyResources(this.imageQualityTable, "imageQualityTable");
            this.imageQualityTable.Controls.Add(this.extremeClarity, 0, 0);
            this.imageQualityTable.Controls.Add(this.ultraHighDefinition, 1, 0);
            this.imageQualityTable.Controls.Add(this.highDefinition, 2, 0);
            this.imageQualityTable.Controls.Add(this.standardDefinition, 3, 0);
            this.imageQualityTable.Controls.Add(this.flow, 4, 0);
            this.imageQualityTable.Name = "imageQualityTable";
            // 
            // extremeClarity
            // 
            resources.ApplyResources(this.extremeClarity, "extremeClarity");
            this.extremeClarity.Name = "extremeClarity";
            this.extremeClarity.RadioColor = System.Drawing.Color.White;
            this.extremeClarity.TabStop = true;
            this.extremeClarity.UseVisualStyleBackColor = true;
            this.extremeClarity.Click += new System.EventHandler(this.on_autoQua_clicked);
            // 
            // ultraHighDefinition
            // 
            resources.ApplyResources(this.ultraHighDefinition, "ultraHighDefinition");
            this.ultraHighDefinition.Name = "ultraHighDefinition";
            this.ultraHighDefinition.RadioColor = System.Drawing.Color.White;
            this.ultraHighDefinition.TabStop = true;
            this.ultraHighDefinition.UseVisualStyleBackColor = true;
            this.ultraHighDefinition.Click += new System.EventHandler(this.on_anchorQua_clicked);
            // 
            // highDefinition
            // 
            resources.ApplyResources(this.highDefinition, "highDefinition");
            this.highDefinition.Name = "highDefinition";
            this.highDefinition.RadioColor = System.Drawing.Color.White;
            this.highDefinition.TabStop = true;
            this.highDefinition.UseVisualStyleBackColor = true;
            this.highDefinition.Click += new System.EventHandler(this.on_heightQua_clicked);
            // 
            // standardDefinition
            // 
            resources.ApplyResources(this.standardDefinition, "standardDefinition");
            this.standardDefinition.Name = "standardDefinition";
            this.standardDefinition.RadioColor = System.Drawing.Color.White;
            this.standardDefinition.TabStop = true;
            this.standardDefinition.UseVisualStyleBackColor = true;
            this.standardDefinition.Click += new System.EventHandler(this.on_lowerQua_clicked);
            // 
            // flow
            // 
            resources.ApplyResources(this.flow, "flow");
            this.flow.Name = "flow";
            this.flow.RadioColor = System.Drawing.Color.White;
            this.flow.TabStop = true;
            this.flow.UseVisualStyleBackColor = true;
            this.flow.Click += new System.EventHandler(this.on_fluent_clicked);
            // 
            // imageQuality
            // 
            resources.ApplyResources(this.imageQuality, "imageQuality");
            this.imageQuality.ForeColor = System.Drawing.Color.FromArgb(175, 175, 175);
            this.imageQuality.Name = "imageQuality";
            // 
            // imageQualitySpliteLine
            // 
            resources.ApplyResources(this.imageQualitySpliteLine, "imageQualitySpliteLine");
            this.imageQualitySpliteLine.BackColor = System.Drawing.Color.FromArgb(63, 63, 63);
            this.imageQualitySpliteLine.Name = "imageQualitySpliteLine";
            // 
            // soundSourcePanel
            // 
            resources.ApplyResources(this.soundSourcePanel, "soundSourcePanel");
            this.soundSourcePanel.Controls.Add(this.soundSourcTable);
            this.soundSourcePanel.Name = "soundSourcePanel";
            // 
            // soundSourcTable
            // 
            resources.ApplyResources(this.soundSourcTable, "soundSourcTable");
            this.soundSourcTable.Controls.Add(this.systemAndMicrophone, 0, 0);
            this.soundSourcTable.Controls.Add(this.systemSound, 1, 0);
            this.soundSourcTable.Controls.Add(this.micphone, 2, 0);
            this.soundSourcTable.Controls.Add(this.none, 3, 0);
            this.soundSourcTable.Name = "soundSourcTable";
            // 
            // systemAndMicrophone
            // 
            resources.ApplyResources(this.systemAndMicrophone, "systemAndMicrophone");
            this.systemAndMicrophone.Name = "systemAndMicrophone";
            this.systemAndMicrophone.RadioColor = System.Drawing.Color.White;
            this.systemAndMicrophone.TabStop = true;
            this.systemAndMicrophone.UseVisualStyleBackColor = true;
            this.systemAndMicrophone.Click += new System.EventHandler(this.on_bothOfAll_clicked);
            // 
            // systemSound
            // 
            resources.ApplyResources(this.systemSound, "systemSound");
            this.systemSound.Name = "systemSound";
            this.systemSound.RadioColor = System.Drawing.Color.White;
            this.systemSound.TabStop = true;
            this.systemSound.UseVisualStyleBackColor = true;
            this.systemSound.Click += new System.EventHandler(this.on_systemSource_clicked);
            // 
            // micphone
            // 
            resources.ApplyResources(this.micphone, "micphone");
            this.micphone.Name = "micphone";
            this.micphone.RadioColor = System.Drawing.Color.White;
            this.micphone.TabStop = true;
            this.micphone.UseVisualStyleBackColor = true;
            this.micphone.Click += new System.EventHandler(this.on_micSource_clicked);
            // 
            // none
            // 
            resources.ApplyResources(this.none, "none");
            this.none.Name = "none";
            this.none.RadioColor = System.Drawing.Color.White;
            this.none.TabStop = true;
            this.none.UseVisualStyleBackColor = true;
            this.none.Click += new System.EventHandler(this.on_noneSource_clicked);
            // 
            // soundSource
            // 
            resources.ApplyResources(this.soundSource, "soundSource");
            this.soundSource.ForeColor = System.Drawing.Color.FromArgb(175, 175, 175);
            this.soundSource.Name = "soundSource";
            // 
            // soundSourceSplitLine
            // 
            resources.ApplyResources(this.soundSourceSplitLine, "soundSourceSplitLine");
            this.soundSourceSplitLine.BackColor = System.Drawing.Color.FromArgb(63, 63, 63);
            this.soundSourceSplitLine.Name = "soundSourceSplitLine";
            // 
            // projectSoundEffectPanel
            // 
            resources.ApplyResources(this.projectSoundEffectPanel, "projectSoundEffectPanel");
            this.projectSoundEffectPanel.Controls.Add(this.projectSounfStepEffectTable);
            this.projectSoundEffectPanel.Controls.Add(this.soundEffectTable);
            this.projectSoundEffectPanel.Name = "projectSoundEffectPanel";
            // 
            // projectSounfStepEffectTable
            // 
            resources.ApplyResources(this.projectSounfStepEffectTable, "projectSounfStepEffectTable");
            this.projectSounfStepEffectTable.Controls.Add(this.step1RadioButton, 0, 0);
            this.projectSounfStepEffectTable.Controls.Add(this.step2RadioButton, 1, 0);
            this.projectSounfStepEffectTable.Controls.Add(this.step3RadioButton, 2, 0);
            this.projectSounfStepEffectTable.Controls.Add(this.step4RadioButton, 3, 0);
            this.projectSounfStepEffectTable.Name = "projectSounfStepEffectTable";
            // 
            // step1RadioButton
            // 
            resources.ApplyResources(this.step1RadioButton, "step1RadioButton");
            this.step1RadioButton.Name = "step1RadioButton";
            this.step1RadioButton.RadioColor = System.Drawing.Color.White;
            this.step1RadioButton.TabStop = true;
            this.step1RadioButton.UseVisualStyleBackColor = true;
            this.step1RadioButton.Click += new System.EventHandler(this.on_step1_clicked);
            // 
            // step2RadioButton
            // 
            resources.ApplyResources(this.step2RadioButton, "step2RadioButton");
            this.step2RadioButton.Name = "step2RadioButton";
            this.step2RadioButton.RadioColor = System.Drawing.Color.White;
            this.step2RadioButton.TabStop = true;
            this.step2RadioButton.UseVisualStyleBackColor = true;
            this.step2RadioButton.Click += new System.EventHandler(this.on_step2_clicked);
            // 
            // step3RadioButton
            // 
            resources.ApplyResources(this.step3RadioButton, "step3RadioButton");
            this.step3RadioButton.Name = "step3RadioButton";
            this.step3RadioButton.RadioColor = System.Drawing.Color.White;
            this.step3RadioButton.TabStop = true;
            this.step3RadioButton.UseVisualStyleBackColor = true;
            this.step3RadioButton.Click += new System.EventHandler(this.on_step3_clicked);
            // 
            // step4RadioButton
            // 
            resources.ApplyResources(this.step4RadioButton, "step4RadioButton");
            this.step4RadioButton.Name = "step4RadioButton";
            this.step4RadioButton.RadioColor = System.Drawing.Color.White;
            this.step4RadioButton.TabStop = true;
            this.step4RadioButton.UseVisualStyleBackColor = true;
            this.step4RadioButton.Click += new System.EventHandler(this.on_step4_clicked);
            // 
            // soundEffectTable
            // 
            resources.ApplyResources(this.soundEffectTable, "soundEffectTable");
            this.soundEffectTable.Controls.Add(this.externalEffects, 0, 0);
            this.soundEffectTable.Controls.Add(this.shotteEffect, 1, 0);
            this.soundEffectTable.Controls.Add(this.headSetEffect, 2, 0);
            this.soundEffectTable.Name = "soundEffectTable";
            // 
            // externalEffects
            // 
            resources.ApplyResources(this.externalEffects, "externalEffects");
            this.externalEffects.Name = "externalEffects";
            this.externalEffects.RadioColor = System.Drawing.Color.White;
            this.externalEffects.TabStop = true;
            this.externalEffects.UseVisualStyleBackColor = true;
            this.externalEffects.Click += new System.EventHandler(this.on_defaultEffect_clicked);
            // 
            // shotteEffect
            // 
            resources.ApplyResources(this.shotteEffect, "shotteEffect");
            this.shotteEffect.Name = "shotteEffect";
            this.shotteEffect.RadioColor = System.Drawing.Color.White;
            this.shotteEffect.TabStop = true;
            this.shotteEffect.UseVisualStyleBackColor = true;
            this.shotteEffect.Click += new System.EventHandler(this.on_shootingEffect_clicked);
            // 
            // headSetEffect
            // 
            resources.ApplyResources(this.headSetEffect, "headSetEffect");
            this.headSetEffect.Name = "headSetEffect";
            this.headSetEffect.RadioColor = System.Drawing.Color.White;
            this.headSetEffect.TabStop = true;
            this.headSetEffect.UseVisualStyleBackColor = true;
            this.headSetEffect.Click += new System.EventHandler(this.on_headset_clicked);
            // 
            // projectionSoundEffect
            // 
            resources.ApplyResources(this.projectionSoundEffect, "projectionSoundEffect");
            this.projectionSoundEffect.ForeColor = System.Drawing.Color.FromArgb(175, 175, 175);
            this.projectionSoundEffect.Name = "projectionSoundEffect";
            // 
            // soundEffectSplitLine
            // 
            resources.ApplyResources(this.soundEffectSplitLine, "soundEffectSplitLine");
            this.soundEffectSplitLine.BackColor = System.Drawing.Color.FromArgb(63, 63, 63);
            this.soundEffectSplitLine.ForeColor = System.Drawing.Color.FromArgb(175, 175, 175);
            this.soundEffectSplitLine.Name = "soundEffectSplitLine";
            // 
            // wirelessScreenProjection
            // 
            resources.ApplyResources(this.wirelessScreenProjection, "wirelessScreenProjection");
            this.wirelessScreenProjection.ForeColor = System.Drawing.Color.FromArgb(175, 175, 175);
            this.wirelessScreenProjection.Name = "wirelessScreenProjection";
            // 
            // wirelessProjectionSplitLine
            // 
            resources.ApplyResources(this.wirelessProjectionSplitLine, "wirelessProjectionSplitLine");
            this.wirelessProjectionSplitLine.BackColor = System.Drawing.Color.FromArgb(63, 63, 63);
            this.wirelessProjectionSplitLine.Name = "wirelessProjectionSplitLine";
            // 
            // wirelessProjectionPanel
            // 
            resources.ApplyResources(this.wirelessProjectionPanel, "wirelessProjectionPanel");
            this.wirelessProjectionPanel.Controls.Add(this.wirelessProjectTable);
            this.wirelessProjectionPanel.Name = "wirelessProjectionPanel";
            // 
            // wirelessProjectTable
            // 
            resources.ApplyResources(this.wirelessProjectTable, "wirelessProjectTable");
            this.wirelessProjectTable.Controls.Add(this.highRateNotice, 0, 1);
            this.wirelessProjectTable.Controls.Add(this.highRate, 0, 0);
            this.wirelessProjectTable.Name = "wirelessProjectTable";
            // 
            // highRateNotice
            // 
            resources.ApplyResources(this.highRateNotice, "highRateNotice");
            this.highRateNotice.ForeColor = System.Drawing.Color.FromArgb(175, 175, 175);
            this.highRateNotice.Name = "highRateNotice";
            // 
            // highRate
            // 
            resources.ApplyResources(this.highRate, "highRate");
            this.highRate.CheckBoxColor = System.Drawing.Color.FromArgb(15, 135, 247);
            this.highRate.Name = "highRate";
            this.highRate.UseVisualStyleBackColor = true;
            this.highRate.Click += new System.EventHandler(this.highRate_clicked);
            // 
            // projectionSetting
            // 
            resources.ApplyResources(this.projectionSetting, "projectionSetting");
            this.projectionSetting.ForeColor = System.Drawing.Color.FromArgb(175, 175, 175);
            this.projectionSetting.Name = "projectionSetting";
            // 
            // projectionSettingSplitLine
            // 
            resources.ApplyResources(this.projectionSettingSplitLine, "projectionSettingSplitLine");
            this.projectionSettingSplitLine.BackColor = System.Drawing.Color.FromArgb(63, 63, 63);
            this.projectionSettingSplitLine.Name = "projectionSettingSplitLine";
            // 
            // showComputeFPS
            // 
            resources.ApplyResources(this.showComputeFPS, "showComputeFPS");
            this.showComputeFPS.CheckBoxColor = System.Drawing.Color.FromArgb(15, 135, 247);
            this.showComputeFPS.Name = "showComputeFPS";
            this.showComputeFPS.UseVisualStyleBackColor = true;
            this.showComputeFPS.Click += new System.EventHandler(this.showComputeFPS_clicked);
            // 
            // limiteProjectRate
            // 
            resources.ApplyResources(this.limiteProjectRate, "limiteProjectRate");
            this.limiteProjectRate.CheckBoxColor = System.Drawing.Color.FromArgb(15, 135, 247);
            this.limiteProjectRate.Name = "limiteProjectRate";
            this.limiteProjectRate.UseVisualStyleBackColor = true;
            this.limiteProjectRate.Click += new System.EventHandler(this.limiteProjectRate_clicked);
            // 
            // openLiveOptimization
            // 
            resources.ApplyResources(this.openLiveOptimization, "openLiveOptimization");
            this.openLiveOptimization.CheckBoxColor = System.Drawing.Color.FromArgb(15, 135, 247);
            this.openLiveOptimization.Name = "openLiveOptimization";
            this.openLiveOptimization.UseVisualStyleBackColor = true;
            this.openLiveOptimization.Click += new System.EventHandler(this.openLiveOptimization_clicked);
            // 
            // delayCloseWindow
            // 
            resources.ApplyResources(this.delayCloseWindow, "delayCloseWindow");
            this.delayCloseWindow.CheckBoxColor = System.Drawing.Color.FromArgb(15, 135, 247);
            this.delayCloseWindow.Name = "delayCloseWindow";
            this.delayCloseWindow.UseVisualStyleBackColor = true;
            this.delayCloseWindow.Click += new System.EventHandler(this.delayCloseWindow_clicked);
            // 
            // delayCloseWindowNotice
            // 
            resources.ApplyResources(this.delayCloseWindowNotice, "delayCloseWindowNotice");
            this.delayCloseWindowNotice.ForeColor = System.Drawing.Color.FromArgb(175, 175, 175);
            this.delayCloseWindowNotice.Name = "delayCloseWindowNotice";
            // 
            // singleWindow
            // 
            resources.ApplyResources(this.singleWindow, "singleWindow");
            this.singleWindow.CheckBoxColor = System.Drawing.Color.FromArgb(15, 135, 247);
            this.singleWindow.Name = "singleWindow";
            this.singleWindow.UseVisualStyleBackColor = true;
            this.singleWindow.Click += new System.EventHandler(this.singleWindow_clicked);
            // 
            // singleWindowNotice
            // 
            resources.ApplyResources(this.singleWindowNotice, "singleWindowNotice");
            this.singleWindowNotice.ForeColor = System.Drawing.Color.FromArgb(175, 175, 175);
            this.singleWindowNotice.Name = "singleWindowNotice";
            // 
            // privacyMode
            // 
            resources.ApplyResources(this.privacyMode, "privacyMode");
            this.privacyMode.CheckBoxColor = System.Drawing.Color.FromArgb(15, 135, 247);
            this.privacyMode.Name = "privacyMode";
            this.privacyMode.UseVisualStyleBackColor = true;
            this.privacyMode.Click += new System.EventHandler(this.privacyMode_clicked);
            // 
            // privacyModeNotice
            // 
            resources.ApplyResources(this.privacyModeNotice, "privacyModeNotice");
            this.privacyModeNotice.ForeColor = System.Drawing.Color.FromArgb(175, 175, 175);
            this.privacyModeNotice.Name = "privacyModeNotice";
            // 
            // NormalSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.privacyModeNotice);
            this.Controls.Add(this.privacyMode);
            this.Controls.Add(this.singleWindowNotice);
            this.Controls.Add(this.singleWindow);
            this.Controls.Add(this.delayCloseWindowNotice);
            this.Controls.Add(this.delayCloseWindow);
            this.Controls.Add(this.openLiveOptimization);
            this.Controls.Add(this.limiteProjectRate);
            this.Controls.Add(this.showComputeFPS);
            this.Controls.Add(this.projectionSettingSplitLine);
            this.Controls.Add(this.projectionSetting);
            this.Controls.Add(this.wirelessProjectionPanel);
            this.Controls.Add(this.wirelessProjectionSplitLine);
            this.Controls.Add(this.wirelessScreenProjection);
            this.Controls.Add(this.projectSoundEffectPanel);
            this.Controls.Add(this.projectionSoundEffect);
            this.Controls.Add(this.soundSourcePanel);
            this.Controls.Add(this.soundEffectSplitLine);
            this.Controls.Add(this.soundSource);
            this.Controls.Add(this.imageQualityPanel);
            this.Controls.Add(this.soundSourceSplitLine);
            this.Controls.Add(this.imageQuality);
            this.Controls.Add(this.imageQualitySpliteLine);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "NormalSetting";
            this.Opacity = 0D;
            this.imageQualityPanel.ResumeLayout(false);
            this.imageQualityTable.ResumeLayout(false);
            this.soundSourcePanel.ResumeLayout(false);
            this.soundSourcTable.ResumeLayout(false);
            this.projectSoundEffectPanel.ResumeLayout(false);
            this.projectSounfStepEffectTable.ResumeLayout(false);
            this.soundEffectTable.ResumeLayout(false);
            this.wirelessProjectionPanel.ResumeLayout(false);
            this.wirelessProjectTable.ResumeLayout(false);
            this.wirelessProjectTable.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel imageQualityPanel;
        private System.Windows.Forms.Label imageQuality;
        private System.Windows.Forms.Panel imageQualitySpliteLine;
        private System.Windows.Forms.TableLayoutPanel imageQualityTable;
        private SmartCastStudio.velvilix.commonui.NRadioButton extremeClarity;
        private SmartCastStudio.velvilix.commonui.NRadioButton ultraHighDefinition;
        private SmartCastStudio.velvilix.commonui.NRadioButton highDefinition;
        private SmartCastStudio.velvilix.commonui.NRadioButton standardDefinition;
        private System.Windows.Forms.Panel soundSourcePanel;
        private System.Windows.Forms.TableLayoutPanel soundSourcTable;
        private SmartCastStudio.velvilix.commonui.NRadioButton systemAndMicrophone;
        private SmartCastStudio.velvilix.commonui.NRadioButton systemSound;
        private SmartCastStudio.velvilix.commonui.NRadioButton micphone;
        private SmartCastStudio.velvilix.commonui.NRadioButton none;
        private System.Windows.Forms.Label soundSource;
        private System.Windows.Forms.Panel soundSourceSplitLine;
        private System.Windows.Forms.Panel projectSoundEffectPanel;
        private System.Windows.Forms.TableLayoutPanel soundEffectTable;
        private SmartCastStudio.velvilix.commonui.NRadioButton externalEffects;
        private SmartCastStudio.velvilix.commonui.NRadioButton shotteEffect;
        private SmartCastStudio.velvilix.commonui.NRadioButton headSetEffect;
        private System.Windows.Forms.Label projectionSoundEffect;
        private System.Windows.Forms.Panel soundEffectSplitLine;
        private SmartCastStudio.velvilix.commonui.NRadioButton flow;
        private System.Windows.Forms.Label wirelessScreenProjection;
        private System.Windows.Forms.Panel wirelessProjectionSplitLine;
        private System.Windows.Forms.Panel wirelessProjectionPanel;
        private System.Windows.Forms.TableLayoutPanel wirelessProjectTable;
        private System.Windows.Forms.Label highRateNotice;
        private System.Windows.Forms.Label projectionSetting;
        private System.Windows.Forms.Panel projectionSettingSplitLine;
        private SmartCastStudio.velvilix.commonui.NCheckBox showComputeFPS;
        private SmartCastStudio.velvilix.commonui.NCheckBox limiteProjectRate;
        private SmartCastStudio.velvilix.commonui.NCheckBox openLiveOptimization;
        private SmartCastStudio.velvilix.commonui.NCheckBox delayCloseWindow;
        private System.Windows.Forms.Label delayCloseWindowNotice;
        private SmartCastStudio.velvilix.commonui.NCheckBox singleWindow;
        private System.Windows.Forms.Label singleWindowNotice;
        private System.Windows.Forms.Label privacyModeNotice;
        private System.Windows.Forms.TableLayoutPanel projectSounfStepEffectTable;
        private SmartCastStudio.velvilix.commonui.NRadioButton step1RadioButton;
        private SmartCastStudio.velvilix.commonui.NRadioButton step2RadioButton;
        private SmartCastStudio.velvilix.commonui.NRadioButton step3RadioButton;
        private SmartCastStudio.velvilix.commonui.NRadioButton step4RadioButton;
        private SmartCastStudio.velvilix.commonui.NCheckBox highRate;
        private SmartCastStudio.velvilix.commonui.NCheckBox privacyMode;
    }
}
