/*
 * Checks key mapping against a connected USB phone that reports a game package in front. The tests
 * cover the layout editor, the touches sent in game mode, and the layout after minimise and
 * restore. Each test gets a new instance: the constructor deletes every saved key map file,
 * re-initialises the video's keyboard manager, connects the phone and waits until the game's
 * package is current. Dispose ends the phone and waits for disconnection. Touch and key messages
 * the app sends are read back from the phone by type.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading;
using System.Windows.Forms;
using SmartCastStudio.velvilix.commonutil;
using SmartCastStudio.velvilix.devicemanager.revertcontroll.keymap;
using SmartCastStudio.velvilix.keyboard;
using SmartCastStudio.velvilix.keyboard.keyui;
using SmartCastStudio.velvilix.keyboardmanager;
using SmartCastStudio.velvilix.mainwindow;
using SmartCastStudio.velvilix.settingwindow;
using Xunit;

namespace SmartCastStudio.Tests
{
    /// <summary>
    /// Key mapping with a USB phone stand-in that reports a game in front.
    /// </summary>
    [Collection("app")]
    public class KeyMapTests : IDisposable
    {
        /// <summary>
        /// The package the phone reports as in front; layouts are saved and looked up under this
        /// name.
        /// </summary>
        private const string Game = "com.example.game";

        private readonly AppFixture app;
        private readonly Phone phone;
        private readonly VideoContainer video;

        public KeyMapTests(AppFixture app)
        {
            this.app = app;
            // Deleting the saved key map files first keeps a layout saved by one test from loading
            // in the next.
            foreach (string file in Directory.GetFiles(KeyMap.getKeyMapPath(""), "*", SearchOption.AllDirectories))
            {
                File.Delete(file);
            }
            video = app.Get<VideoContainer>("videoContainer");
            // init is what reads saved defaults from disk, as the restarted manager in the editor
            // test shows. Calling it after the delete therefore starts the manager from the
            // emptied folder.
            app.Ui(() => video.keyboardManager.init());
            phone = app.ConnectUsb();
            // Waiting for the package ensures the phone's report has reached SettingConfig before
            // a test looks for the game's layout.
            TestEnvironment.WaitUntil(() => SettingConfig.getCurrentPackageName() == Game, "game in front");
        }

        public void Dispose()
        {
            // Runs after each test, so every test starts without a phone and connects anew.
            phone.Dispose();
            app.WaitDisconnected();
        }

        private Button settingButton(GameKeyContainerWidget widget, string text)
        {
            // The buttons sit one level down among the widget's children. Single throws if no
            // button, or more than one, has the text.
            return widget.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<Button>().Single(b => b.Text == text);
        }

        [Fact]
        public void EditorAddsDragsScalesRemovesAndSavesTheMarkersAsTheAppsDefault()
        {
            // The FPS label is shown first so the editor's button placement can be checked against
            // it.
            SettingConfig.setShowFps(true);
            app.Ui(() => app.Main.settingOptionChange(SettingBaseForm.SettingType.TYPE_FRAME_RATE));
            app.Ui(() => app.Main.keyboardButton_Click(null, null));
            GameKeyContainerWidget widget = app.Ui(() => video.GetGameKeyContainerWidget());
            NFrameLayout layout = TestEnvironment.Field<NFrameLayout>(widget, "mFrameLayout");
            Assert.True(app.Ui(() => widget.Visible && widget.mode == KeyboardManager.Mode.MODE_EDIT));
            // The editor covers exactly the video's on-screen rectangle.
            Assert.Equal(app.Ui(() => video.videoScreenRect()), app.Ui(() => widget.Bounds));
            FlowLayoutPanel settingPanel = TestEnvironment.Field<FlowLayoutPanel>(widget, "mSettingPanel");
            // The FPS label lies over the video's corner: no button of the editor lies under it.
            Rectangle label = app.Ui(() => app.Get<Form>("fpsLabel").Bounds);
            // Each setting button's bounds are converted to screen coordinates, matching the
            // label's form bounds, so the two can be compared.
            Assert.DoesNotContain(app.Ui(() => settingPanel.Controls.Cast<Control>().Select(b => b.RectangleToScreen(b.ClientRectangle)).ToArray()), label.IntersectsWith);
            SettingConfig.setShowFps(false);
            app.Ui(() => app.Main.settingOptionChange(SettingBaseForm.SettingType.TYPE_FRAME_RATE));
            Panel bar = app.Get<Panel>("bottomBar");
            // Pressing Home in the bottom bar hides the editor's setting panel; opening the
            // keyboard again below shows it.
            app.Ui(() => bar.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<Button>().Single(b => b.Text == "Home").PerformClick());
            Assert.False(app.Ui(() => settingPanel.Visible));
            app.Ui(() => app.Main.keyboardButton_Click(null, null));
            Assert.True(app.Ui(() => settingPanel.Visible));

            app.Ui(() =>
            {
                // Adds a steer wheel and a mouse-look marker, the two entries the saved file is
                // checked for.
                settingButton(widget, "Steer wheel").PerformClick();
                settingButton(widget, "Mouse look").PerformClick();
                SteerWheel wheel = layout.steerWheel;
                Point start = wheel.Location;
                // A press at (10,10), a move to (30,20) and a release drag the wheel by (20,10).
                // For example, a wheel at (100,200) ends at (120,210).
                wheel.onMouseDown(wheel, new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
                wheel.onMouseMove(wheel, new MouseEventArgs(MouseButtons.Left, 0, 30, 20, 0));
                wheel.onMouseUp(wheel, new MouseEventArgs(MouseButtons.Left, 1, 30, 20, 0));
                Assert.Equal(new Point(start.X + 20, start.Y + 10), wheel.Location);
                int width = wheel.Width;
                // A scale change of 20 widens the wheel by exactly 20 pixels.
                wheel.onScaleChange(20);
                Assert.Equal(width + 20, wheel.Width);

                // Closing the mouse-look marker clears the layout's reference to it. Pressing
                // Mouse look again adds a new one, whose saved x is checked below against the
                // default position.
                TestEnvironment.Field<Button>(layout.mouseMoveFrame, "mCloseBtn").PerformClick();
                Assert.Null(layout.mouseMoveFrame);
                settingButton(widget, "Mouse look").PerformClick();
                // Save stores the layout and switches the widget to game mode.
                settingButton(widget, "Save").PerformClick();
            });

            Assert.Equal(KeyboardManager.Mode.MODE_GAME, app.Ui(() => widget.mode));
            // Back in the editor, the mouse-look marker hidden in game mode can be edited again.
            app.Ui(() => app.Main.keyboardButton_Click(null, null));
            Assert.True(app.Ui(() => widget.mode == KeyboardManager.Mode.MODE_EDIT && layout.mouseMoveFrame.Visible));
            // The layout is written as JSON in the game's key map folder under the name keyboard1.
            JsonObject saved = (JsonObject)JsonNode.Parse(File.ReadAllText(Path.Combine(KeyMap.getKeyMapPath(Game), "keyboard1")));
            Assert.NotNull(saved["steerWheel"]);
            // Compared to two decimal places because the file holds the position as a float.
            Assert.Equal(MouseMoveFrame.DEFAULT_POS.X, (float)saved["mouseMove"]["x"], 2);
            // A new manager, built with null and initialised from disk, must find keyboard1 as the
            // game's default. This shows the save also recorded the default.
            KeyboardManager restarted = new KeyboardManager(null);
            restarted.init();
            Assert.True(restarted.hasDefaultKeyboard(Game));
            Assert.Equal("keyboard1", restarted.getDefaultKeyboard(Game));
        }

        [Fact]
        public void InGameModeWasdAndTheMouseDriveTouchesAroundTheMarkers()
        {
            KeyMap keyMap = new KeyMap();
            // Wheel centre at 0.2 across and 0.8 down the video, mouse look at 0.6 and 0.3. The
            // expected touches below imply a 540 by 960 touch space: 0.2*540=108, 0.8*960=768,
            // 0.6*540=324, 0.3*960=288.
            keyMap.setSteerWheel(new PointF(0.2f, 0.8f), 0.1f);
            keyMap.setMouseMove(new PointF(0.6f, 0.3f));
            keyMap.save(Game, "keyboard1");
            // Makes keyboard1 the game's default so the package report below loads it.
            app.Ui(() => video.keyboardManager.setDefaultKeyboard(Game, "keyboard1"));
            // The phone reports the game again, so the app loads the default layout and shows it
            // in game mode.
            phone.Type("package " + Game + " game");
            TestEnvironment.WaitUntil(() => app.Ui(() => video.GetGameKeyContainerWidget()?.Visible == true), "layout loaded");
            GameKeyContainerWidget widget = app.Ui(() => video.GetGameKeyContainerWidget());
            Assert.Equal(KeyboardManager.Mode.MODE_GAME, app.Ui(() => widget.mode));

            app.Ui(() =>
            {
                // W then D down, then both up: the wheel's finger presses at the centre, is pushed
                // up for W and right for D, returns to the centre row, and lifts.
                widget.GameKeyContainerWidget_KeyDown(null, new KeyEventArgs(Keys.W));
                widget.GameKeyContainerWidget_KeyDown(null, new KeyEventArgs(Keys.D));
                widget.GameKeyContainerWidget_KeyUp(null, new KeyEventArgs(Keys.W));
                widget.GameKeyContainerWidget_KeyUp(null, new KeyEventArgs(Keys.D));
            });
            TestEnvironment.WaitUntil(() => phone.Received("touch").Length >= 5, "steer wheel touches");
            JsonObject[] wheel = phone.Received("touch");
            // In the touch sequence, actions 0, 2 and 1 are press, move and release, and pointer 1
            // is the wheel's finger. The first press lands on the wheel centre (108, 768).
            Assert.Equal(new[] { "0:1:108:768", "2:1:108" }, new[] { wheel[0]["action"] + ":" + wheel[0]["pointer"] + ":" + wheel[0]["x"] + ":" + wheel[0]["y"], wheel[1]["action"] + ":" + wheel[1]["pointer"] + ":" + wheel[1]["x"] });
            // W lowers y below 768 and D moves x past 108. Releasing W brings y back to 768 while
            // x stays to the right.
            Assert.True((int)wheel[1]["y"] < 768 && (int)wheel[2]["x"] > 108 && (int)wheel[3]["y"] == 768 && (int)wheel[3]["x"] > 108);
            // The fifth touch lifts the wheel's finger.
            Assert.Equal("1:1", wheel[4]["action"] + ":" + wheel[4]["pointer"]);

            NFrameLayout layout = TestEnvironment.Field<NFrameLayout>(widget, "mFrameLayout");
            // Two moves: one at the layout's centre, then one 10 pixels to the right.
            foreach (int dx in new[] { 0, 10 })
            {
                app.Ui(() =>
                {
                    // The real cursor and the handler's event get the same point.
                    Cursor.Position = layout.PointToScreen(new Point(layout.Width / 2 + dx, layout.Height / 2));
                    TestEnvironment.Call(layout, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, layout.Width / 2 + dx, layout.Height / 2, 0));
                });
            }
            // Mouse look uses pointer 2, which keeps its touches apart from the wheel's.
            TestEnvironment.WaitUntil(() => phone.Received("touch").Count(t => (int)t["pointer"] == 2) >= 3, "mouse look touches");
            JsonObject[] look = phone.Received("touch").Where(t => (int)t["pointer"] == 2).ToArray();
            // The first mouse-look touch presses at the marker (324, 288), not at the cursor's
            // position.
            Assert.Equal("0:324:288", look[0]["action"] + ":" + look[0]["x"] + ":" + look[0]["y"]);
            // Moving the mouse right moves the touch right along the same row.
            Assert.True((int)look[1]["action"] == 2 && (int)look[1]["x"] > 324 && (int)look[1]["y"] == 288);
            // The third mouse-look touch is a release.
            Assert.Equal(1, (int)look[2]["action"]);
        }

        [Fact]
        public void AfterMinimiseAndRestoreTheLayoutAndTheVerticalPanelAreBackAndTheKeysDriveTheWheel()
        {
            KeyMap keyMap = new KeyMap();
            keyMap.setSteerWheel(new PointF(0.2f, 0.8f), 0.1f);
            keyMap.save(Game, "keyboard1");
            app.Ui(() => video.keyboardManager.setDefaultKeyboard(Game, "keyboard1"));
            phone.Type("package " + Game + " game");
            TestEnvironment.WaitUntil(() => app.Ui(() => video.GetGameKeyContainerWidget()?.Visible == true), "layout loaded");
            GameKeyContainerWidget widget = app.Ui(() => video.GetGameKeyContainerWidget());
            // The vertical setting panel is opened so its return after restore can be checked.
            Form panel = app.Ui(() => app.Main.settingVerticalPanel);
            app.Ui(() => app.Main.settingMoreButton_Click(null, null));

            // The window manager's part: it marks the window hidden, then shown again.
            string window = TestEnvironment.Run("xdotool", "search --name ^SmartCastStudio$").Trim();
            // Sets the hidden state on the window directly, as the window manager would when
            // minimising.
            TestEnvironment.Run("xprop", "-id " + window + " -f _NET_WM_STATE 32a -set _NET_WM_STATE _NET_WM_STATE_HIDDEN");
            // Minimising hides the layout along with the window.
            TestEnvironment.WaitUntil(() => app.Ui(() => app.Main.WindowState == FormWindowState.Minimized && !widget.Visible), "minimised");
            // Removing the state stands for the restore.
            TestEnvironment.Run("xprop", "-id " + window + " -remove _NET_WM_STATE");
            TestEnvironment.WaitUntil(() => app.Ui(() => widget.Visible), "layout back");
            Assert.True(app.Ui(() => panel.Visible));
            // After restore, the layout again covers exactly the video rectangle.
            Assert.Equal(app.Ui(() => video.videoScreenRect()), app.Ui(() => widget.Bounds));

            Rectangle rect = app.Ui(() => widget.Bounds);
            // Moves the real pointer just inside the layout's top edge and presses w through the X
            // server, so the key takes the real input path.
            TestEnvironment.Run("xdotool", $"mousemove {rect.X + rect.Width / 2} {rect.Y + 20} key w");
            TestEnvironment.WaitUntil(() => phone.Received("touch").Length >= 3, "steer wheel touches");
            // Every touch uses the wheel's pointer and no key message reaches the phone. The
            // layout consumes w as a wheel push rather than passing it on as a key.
            Assert.All(phone.Received("touch"), t => Assert.Equal(1, (int)t["pointer"]));
            Assert.Empty(phone.Received("key"));
            app.Ui(() => app.Main.settingMoreButton_Click(null, null));
        }
    }
}
