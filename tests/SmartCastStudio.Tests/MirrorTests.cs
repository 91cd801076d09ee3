/*
 * Drives the running program while the phone script is connected over USB, and checks that frames
 * are drawn, that the frame-rate label, recording, navigation buttons, typed keys, mouse presses,
 * screen dimming and settings changes reach the screen or the phone. xUnit builds a new instance
 * for each test, so the constructor starts a fresh phone and Dispose stops it and waits for the
 * program to see it go. Each test therefore reads a message log that began empty. Results are read
 * back from the phone's parsed RECV lines through Phone.Received. UI state is read or changed on
 * the program's UI thread through app.Ui, and private fields are reached through
 * TestEnvironment.Field.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Text.Json.Nodes;
using System.Windows.Forms;
using SmartCastStudio.velvilix.commonutil;
using SmartCastStudio.velvilix.mainwindow;
using SmartCastStudio.velvilix.other;
using SmartCastStudio.velvilix.renderwindow;
using SmartCastStudio.velvilix.rmevent;
using SmartCastStudio.velvilix.settingwindow;
using Xunit;

namespace SmartCastStudio.Tests
{
    /// <summary>
    /// With a USB phone stand-in connected: the video, recording, and control of the phone.
    /// </summary>
    [Collection("app")]
    public class MirrorTests : IDisposable
    {
        /// <summary>
        /// Keeps only the latest rendered count from each FPSCounter report. The field is volatile
        /// because the counter's callback writes it while WaitUntil's lambda polls it, possibly
        /// from another thread.
        /// </summary>
        private class FpsProbe : FPSCounter.FPSCounterCallBack
        {
            public volatile int rendered;

            public void onFPSCallBack(int renderFPS, int skipFPS)
            {
                rendered = renderFPS;
            }
        }

        private readonly AppFixture app;
        private readonly Phone phone;

        public MirrorTests(AppFixture app)
        {
            this.app = app;
            // Runs once per test, so every test gets its own phone process and its own message
            // log.
            phone = app.ConnectUsb();
        }

        public void Dispose()
        {
            phone.Dispose();
            // The next test's constructor then begins with the program already disconnected from
            // this phone.
            app.WaitDisconnected();
        }

        private void waitReceived(string type, int count)
        {
            // Polls until at least count messages of the given type have arrived; for example,
            // waitReceived("key", 6) waits for six key messages. The second argument only names
            // what was awaited.
            TestEnvironment.WaitUntil(() => phone.Received(type).Length >= count, count + " " + type + " messages");
        }

        [Fact]
        public void FramesAreDecodedAndDrawnInTheRenderWindowEmbeddedInTheVideoArea()
        {
            FpsProbe probe = new FpsProbe();
            app.Get<FPSCounter>("fpsCounter").registerFPSCallBack(probe);
            // One report of at least 10 rendered frames shows decoding and drawing are running
            // before the embedding is checked.
            TestEnvironment.WaitUntil(() => probe.rendered >= 10, "frames drawn");
            VideoContainer video = app.Get<VideoContainer>("videoContainer");
            // The private "embedded" flag is read on the UI thread, like the other control state
            // in these tests.
            TestEnvironment.WaitUntil(() => app.Ui(() => TestEnvironment.Field<bool>(video, "embedded")), "render window embedded");
            // The window found by the render window's title must be the very handle SetWindow
            // holds.
            Assert.Equal(SetWindow.windowHandle, WindowUtils.FindWindow(null, VideoRender.Title));
        }

        [Fact]
        public void FpsLabelOverTheVideoShowsTheFrameRateWhileShowFpsIsOn()
        {
            FPSLabel label = null;
            NormalSetting normal = app.Ui(() => TestEnvironment.Field<NormalSetting>(app.Get<GalbevoSetting>("galbevoSetting"), "mNormalSetting"));
            // The first pass turns the label on and checks it, the second turns it off. After the
            // loop, label holds the one fetched after the off toggle, and that one must be hidden.
            foreach (bool on in new[] { true, false })
            {
                app.Ui(() =>
                {
                    TestEnvironment.Field<CheckBox>(normal, "showComputeFPS").Checked = on;
                    // The handler is called directly with null sender and args rather than through
                    // a click, so the box is set beforehand for it to read.
                    TestEnvironment.Call(normal, "showComputeFPS_clicked", null, null);
                    label = app.Get<FPSLabel>("fpsLabel");
                });
                if (on)
                {
                    Label text = TestEnvironment.Field<Label>(label, "labelFPS");
                    // Only the first line of the label text is parsed. For example, "25\n..."
                    // passes once 25 ≥ 10, while a non-number there keeps the wait going.
                    TestEnvironment.WaitUntil(() => app.Ui(() => label.Visible && text.Text.Split('\n')[0] is string fps && int.TryParse(fps, out int n) && n >= 10), "frame rate shown");
                    // The label must sit exactly at the top-left corner of the video picture
                    // rectangle.
                    Assert.Equal(app.Ui(() => app.Get<VideoContainer>("videoContainer").videoScreenRect().Location), app.Ui(() => label.Location));
                }
            }
            Assert.False(app.Ui(() => label.Visible));
        }

        [Fact]
        public void RecordingWritesTheShownVideoToAnH264FileInTheRecordFolder()
        {
            FpsProbe probe = new FpsProbe();
            app.Get<FPSCounter>("fpsCounter").registerFPSCallBack(probe);
            TestEnvironment.WaitUntil(() => probe.rendered >= 10, "frames drawn");
            // The same handler toggles recording: the first call starts it and the second, three
            // seconds later, stops it.
            app.Ui(() => app.Main.videoRecord_Click(null, null));
            Assert.True(SettingConfig.isRecoding());
            System.Threading.Thread.Sleep(3000);
            app.Ui(() => app.Main.videoRecord_Click(null, null));
            Assert.False(SettingConfig.isRecoding());

            // Picks the newest .h264 file by last write time; Last throws if the folder has none.
            string file = Directory.GetFiles(app.RecordPath, "*.h264").OrderBy(File.GetLastWriteTime).Last();
            // ffprobe decodes the first video stream and prints "codec,frames" as one CSV line,
            // for example "h264,75".
            string[] probeOut = TestEnvironment.Run("ffprobe", "-v error -count_frames -select_streams v:0 -show_entries stream=codec_name,nb_read_frames -of csv=p=0 \"" + file + "\"").Trim().Split(',');
            Assert.Equal("h264", probeOut[0]);
            // About three seconds of recording must hold between 45 and 100 frames.
            Assert.InRange(int.Parse(probeOut[1]), 45, 100);
        }

        [Fact]
        public void NavigationButtonsSendTheirKeysAndTellTheEventBusWatchers()
        {
            int homes = 0;
            // Counts Home events seen on the shared EventBus.
            HomeClick watcher = new HomeClick(() => homes++);
            EventBus.instance.add(watcher);
            Panel bar = app.Get<Panel>("bottomBar");
            foreach (string name in new[] { "Back", "Home", "Recent" })
            {
                // The buttons sit one level below the bar's children and are matched by text;
                // Single throws unless exactly one matches.
                app.Ui(() => bar.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<Button>().Single(b => b.Text == name).PerformClick());
            }
            // Removed before the asserts, so the watcher does not stay on the shared bus for later
            // tests even if an assert fails.
            EventBus.instance.remove(watcher);
            // Of the three buttons, only Home must reach the watcher, and only once.
            Assert.Equal(1, homes);
            waitReceived("key", 6);
            // Each button gives two key messages, action 0 then 1, in the order the buttons were
            // clicked.
            Assert.Equal(new[] { "0:4", "1:4", "0:3", "1:3", "0:187", "1:187" },
                phone.Received("key").Select(k => k["action"] + ":" + k["keycode"]));
        }

        /// <summary>
        /// The picture on the screen, once frames are drawn in the embedded render window.
        /// </summary>
        private Rectangle picture()
        {
            VideoContainer video = app.Get<VideoContainer>("videoContainer");
            // Waits for a decoded video size and for embedding, then pauses half a second before
            // the picture rectangle is read.
            TestEnvironment.WaitUntil(() => app.Get<VideoRender>("videoRender").VideoSize.Width > 0 && app.Ui(() => TestEnvironment.Field<bool>(video, "embedded")), "video embedded");
            Thread.Sleep(500);
            return app.Ui(() => video.videoScreenRect());
        }

        [Fact]
        public void KeysTypedOnTheMirrorReachThePhoneOnceDownAndUpWithTheModifiersHeld()
        {
            Rectangle rect = picture();
            // The click in the middle of the picture comes first, so the typed keys go to the
            // mirror.
            TestEnvironment.Run("xdotool", $"mousemove {rect.X + rect.Width / 2} {rect.Y + rect.Height / 2} click 1");
            // Each key held a while, as a person types.
            TestEnvironment.Run("xdotool", "keydown h sleep 0.1 keyup h keydown Shift_L sleep 0.1 key a sleep 0.1 keyup Shift_L"
                + " keydown Control_L sleep 0.1 key c sleep 0.1 keyup Control_L key equal sleep 0.5");
            // Four entries each arrive once with action 0 then 1, carrying the metastate of the
            // modifier held at the time. Shift_L and Control_L produce no key messages of their
            // own.
            Assert.Equal(new[] { "0:36:0", "1:36:0", "0:29:1", "1:29:1", "0:31:4096", "1:31:4096", "0:70:0", "1:70:0" },
                phone.Received("key").Select(k => k["action"] + ":" + k["keycode"] + ":" + k["metastate"]));
        }

        [Fact]
        public void PressBesideThePictureIsNoTouchAndADragFromItKeepsItsTouchAtTheEdge()
        {
            Rectangle rect = picture();
            int y = rect.Y + rect.Height / 2;
            // The press 20 px left of the picture comes first and must send nothing. Then a press
            // in the middle is dragged out to the same spot on the left and released there.
            TestEnvironment.Run("xdotool", $"mousemove {rect.X - 20} {y} click 1 mousemove {rect.X + rect.Width / 2} {y} mousedown 1"
                + $" mousemove {rect.X - 20} {y} sleep 0.1 mouseup 1 sleep 0.5");
            // An x of 0 is labelled "edge" and an x within 5 of 270 "middle". Any other x is shown
            // raw, so a stray value is visible when the assert fails.
            string[] touches = phone.Received("touch").Select(t => t["action"] + ":" + ((int)t["x"] == 0 ? "edge" : Math.Abs((int)t["x"] - 270) < 5 ? "middle" : t["x"].ToString()) + ":" + t["y"]).ToArray();
            // Distinct folds repeated move messages into one, so the drag must read as down in the
            // middle, then move and up held at the edge.
            Assert.Equal(new[] { "0:middle:480", "2:edge:480", "1:edge:480" }, touches.Distinct());
        }

        [Fact]
        public void ScreenDimButtonTurnsThePhoneScreenOffAndOnAndItsTextFollows()
        {
            Button button = app.Get<Button>("screenDimButton");
            app.Ui(() => button.PerformClick());
            // The text switches only once the program reports the screen off. The wait compares it
            // with the localized string rather than fixed text.
            TestEnvironment.WaitUntil(() => app.Ui(() => button.Text) == ResourceCulture.GetString("screendim_on"), "screen off reported");
            Assert.True(SettingConfig.isScreenDimOff());
            app.Ui(() => button.PerformClick());
            TestEnvironment.WaitUntil(() => app.Ui(() => button.Text) == ResourceCulture.GetString("screendim_off"), "screen on reported");
            // The phone must get exactly two screen messages, off then on.
            Assert.Equal(new[] { true, false }, phone.Received("screen").Select(s => (bool)s["off"]));
        }

        [Fact]
        public void OptionsChangedOnTheSettingsPagesAreSentToThePhone()
        {
            GalbevoSetting settings = app.Get<GalbevoSetting>("galbevoSetting");
            app.Ui(() =>
            {
                // These two handlers are called without setting a box first; the anchor box below
                // is set to true before its handler runs.
                TestEnvironment.Call(TestEnvironment.Field<NormalSetting>(settings, "mNormalSetting"), "on_lowerQua_clicked", null, null);
                TestEnvironment.Call(TestEnvironment.Field<NormalSetting>(settings, "mNormalSetting"), "privacyMode_clicked", null, null);
                GalbeVoLibSetting lib = TestEnvironment.Field<GalbeVoLibSetting>(settings, "mGalbeVoLibSetting");
                TestEnvironment.Field<CheckBox>(lib, "ancherModeCheckBox").Checked = true;
                TestEnvironment.Call(lib, "ancherModeCheckBox_clicked", null, null);
            });
            waitReceived("setting", 3);
            // Values are compared as JSON text, so a number prints as 1 and booleans as false or
            // true.
            Assert.Equal(new[] { "quality=1", "privacy=false", "expanding=true" },
                phone.Received("setting").Select(s => s["name"] + "=" + s["value"].ToJsonString()));
            // Turns expanding back off in the shared SettingConfig after this test turned it on.
            SettingConfig.setExpanding(false);
        }
    }
}
