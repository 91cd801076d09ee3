/*
 * Drives the main window and its settings window through an AppFixture shared by the "app"
 * collection. The test class registers itself as a settings callback and records every setting
 * type it hears. restartSettings reloads SettingConfig through reflection so that tests can
 * compare stored values with the ones held before the reload. Each test puts back what it toggles,
 * because the fixture and its settings carry over to the next test.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SmartCastStudio.velvilix.commonui;
using SmartCastStudio.velvilix.commonutil;
using SmartCastStudio.velvilix.mainwindow;
using SmartCastStudio.velvilix.settingwindow;
using Xunit;

namespace SmartCastStudio.Tests
{
    /// <summary>
    /// The main window's own buttons and the settings window, with no phone connected.
    /// </summary>
    [Collection("app")]
    public class WindowTests : SettingBaseForm.SettingValueCallBack
    {
        private readonly AppFixture app;
        /// <summary>
        /// This list is filled by settingOptionChange only while this object is registered with the
        /// settings window.
        /// </summary>
        private readonly List<SettingBaseForm.SettingType> heard = new List<SettingBaseForm.SettingType>();

        public WindowTests(AppFixture app)
        {
            this.app = app;
        }

        void SettingBaseForm.SettingValueCallBack.settingOptionChange(SettingBaseForm.SettingType settingType)
        {
            heard.Add(settingType);
        }

        private static void restartSettings()
        {
            // Replaces SettingConfig's private static settings with a fresh result of its private
            // load method. Later reads then see what load returns, not what was in memory.
            typeof(SettingConfig).GetField("settings", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, typeof(SettingConfig).GetMethod("load", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null));
        }

        private Button barButton(string text)
        {
            // The bottom bar's direct children are containers, so buttons are looked for one level
            // down. Single throws unless exactly one button carries the text.
            return app.Get<Panel>("bottomBar").Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<Button>().Single(b => b.Text == text);
        }

        [Fact]
        public void SettingsButtonOpensTheSettingsWindowAndItsPages()
        {
            GalbevoSetting settings = app.Get<GalbevoSetting>("galbevoSetting");
            app.Ui(() => barButton("Settings").PerformClick());
            Assert.True(app.Ui(() => settings.Visible));
            Panel pages = app.Ui(() => TestEnvironment.Field<Panel>(settings, "acturalSettingPanel"));
            // Each page button must leave exactly one control in the page panel. Single enforces
            // this, and the cast requires that control to be a Form.
            string[] shown = app.Ui(() => new[] { "normalButton", "recordButton", "operatorButton", "aboutButton" }.Select(button =>
            {
                TestEnvironment.Field<Button>(settings, button).PerformClick();
                Form page = (Form)pages.Controls.Cast<Control>().Single();
                Assert.True(page.Visible && page.Controls.Count > 0);
                return page.GetType().Name;
            }).ToArray());
            Assert.Equal(new[] { "NormalSetting", "VideoRecordSetting", "OperatingSetting", "AboutAppSetting" }, shown);
            // The lib page is offered only to a connected phone: its button gives its place to about.
            Assert.False(app.Ui(() => TestEnvironment.Field<Button>(settings, "libButton").Visible));
            Assert.Equal(SettingConfig.getRecordPath(), app.Ui(() => TestEnvironment.Field<TextBox>(TestEnvironment.Field<VideoRecordSetting>(settings, "mVideoRecordSetting"), "recordPath").Text));
            app.Ui(() => TestEnvironment.Field<Button>(settings, "closeButton").PerformClick());
            Assert.False(app.Ui(() => settings.Visible));
        }

        [Fact]
        public void ChangedOptionsAreKeptAcrossARestartAndTheMainWindowHearsOfThem()
        {
            GalbevoSetting settings = app.Get<GalbevoSetting>("galbevoSetting");
            NTrackBar trackBar = null;
            Rectangle knob = app.Ui(() =>
            {
                settings.registerSettingValueCallBack(this);
                settings.SettingShow();
                NormalSetting normal = TestEnvironment.Field<NormalSetting>(settings, "mNormalSetting");
                TestEnvironment.Field<CheckBox>(normal, "showComputeFPS").Checked = !SettingConfig.isShowFps();
                // Setting Checked in code does not raise Click, so the handler is invoked
                // directly. The two nulls become its sender and event arguments.
                TestEnvironment.Call(normal, "showComputeFPS_clicked", null, null);
                TestEnvironment.Field<Button>(settings, "operatorButton").PerformClick();
                OperatingSetting operating = TestEnvironment.Field<OperatingSetting>(settings, "mOperatingSetting");
                trackBar = TestEnvironment.Field<NTrackBar>(operating, "mouseSensitivityTrackBar");
                trackBar.Value = 70;
                return TestEnvironment.Field<PictureBox>(trackBar, "sliderBar").Bounds;
            });
            // The knob follows the value; pressed at its middle and dragged, it moves the value.
            Point track = app.Ui(() => trackBar.PointToScreen(Point.Empty));
            // The knob's left edge sits at 70% of the track width less 16. For example, a 200 px
            // track puts it at 124.
            Assert.Equal(app.Ui(() => (int)(0.7 * trackBar.Width) - 16), knob.X);
            // This presses at the knob's middle, 6 px below the track's top, and drags it through
            // 50 px to 66 px from the track's left before releasing.
            TestEnvironment.Run("xdotool", $"mousemove {track.X + knob.X + knob.Width / 2} {track.Y + 6} mousedown 1 sleep 0.2"
                + $" mousemove {track.X + 50} {track.Y + 6} sleep 0.1 mousemove {track.X + 66} {track.Y + 6} sleep 0.2 mouseup 1");
            TestEnvironment.WaitUntil(() => app.Ui(() => trackBar.Value) == 29, "value dragged to 29", 5);
            app.Ui(() =>
            {
                // Setting 70 back before unregistering lets the reload below confirm that 70 was
                // stored.
                trackBar.Value = 70;
                settings.unregisterSettingValueCallBack(this);
                settings.SettingHide();
            });
            // This is read before the reload so that the in-memory value can be compared with the
            // loaded one.
            bool showFps = SettingConfig.isShowFps();
            restartSettings();
            Assert.Equal(showFps, SettingConfig.isShowFps());
            Assert.Equal(70, SettingConfig.getMouseSensitivityValue());
            // These two types come from the FPS checkbox change and the track bar moves made while
            // registered.
            Assert.Contains(SettingBaseForm.SettingType.TYPE_FRAME_RATE, heard);
            Assert.Contains(SettingBaseForm.SettingType.TYPE_MOUSE_SENS, heard);
        }

        [Fact]
        public void MoreShowsTheVerticalPanelAboveTheBottomBarAndItFollowsTheWindow()
        {
            SettingVerticalPanel panel = app.Main.settingVerticalPanel;
            app.Ui(() => barButton("More").PerformClick());
            Assert.True(app.Ui(() => panel.Visible));
            // The panel should be 3 px inside the window's right edge, with its bottom 48 px above
            // the window's bottom. For example, Right 1000 and width 200 give X 797.
            Assert.Equal(app.Ui(() => new Point(app.Main.Right - panel.Width - 3, app.Main.Bottom - 48 - panel.Height)), app.Ui(() => panel.Location));
            app.Ui(() => app.Main.Location = new Point(app.Main.Left + 30, app.Main.Top + 20));
            // After the window moves 30 px right, the panel's Left must shift with it.
            Assert.Equal(app.Ui(() => app.Main.Right - panel.Width - 3), app.Ui(() => panel.Left));
            app.Ui(() => barButton("More").PerformClick());
            Assert.False(app.Ui(() => panel.Visible));
        }

        [Fact]
        public void AnchorAndRecordFolderButtonsDoTheirJobs()
        {
            bool anchor = SettingConfig.isAnchorMode();
            // The reload proves that the toggle was stored. The second click restores the original
            // mode for later tests.
            app.Ui(() => app.Main.anchorButton_Click(null, null));
            restartSettings();
            Assert.Equal(!anchor, SettingConfig.isAnchorMode());
            app.Ui(() => app.Main.anchorButton_Click(null, null));

            // Removing the folder first means the check below shows that videoPath_Click creates
            // it.
            if (Directory.Exists(app.RecordPath))
            {
                Directory.Delete(app.RecordPath, true);
            }
            app.Ui(() => app.Main.videoPath_Click(null, null));
            Assert.True(Directory.Exists(app.RecordPath));
        }
    }
}
