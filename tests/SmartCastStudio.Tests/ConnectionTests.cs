/*
 * Drives the running application through the shared AppFixture to check how phones connect. The
 * tests cover the connect panel shown at start, the wireless view, connecting by connect string or
 * by choosing a listed phone, and USB connection with its fullscreen bars. They also cover phone
 * warnings, manual USB connection with auto-connect off, and reconnection when the single-window
 * setting changes. Each test that starts a Phone disposes it and then waits for disconnection, so
 * the next test starts with no phone attached.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using SmartCastStudio.velvilix.commonui;
using SmartCastStudio.velvilix.commonutil;
using SmartCastStudio.velvilix.connection.discoversocket;
using SmartCastStudio.velvilix.connectpanel;
using SmartCastStudio.velvilix.mainwindow;
using SmartCastStudio.velvilix.settingwindow;
using Xunit;
using MainWindow = SmartCastStudio.velvilix.mainwindow.SmartCastStudio;

namespace SmartCastStudio.Tests
{
    /// <summary>
    /// The xUnit collection gives these tests and the other "app" tests one shared fixture and
    /// keeps them from running in parallel, since they all drive the same window.
    /// </summary>
    [Collection("app")]
    public class ConnectionTests
    {
        private readonly AppFixture app;

        public ConnectionTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>
        /// Looked up by control name through the fixture on each use rather than held in a field.
        /// </summary>
        private ConnectPanel connectPanel => app.Get<ConnectPanel>("connectPanel");

        [Fact]
        public void StartShowsTheUsbConnectPanelOverTheVideo()
        {
            // ConnectPanelIn brings the panel into view first. The check then searches the panel's
            // whole subtree for the type label by name and expects it to mention USB.
            app.ConnectPanelIn();
            Assert.True(app.Ui(() => connectPanel.Visible && connectPanel.Controls.Find("connectTypeText", true).Single().Text.Contains("USB")));
        }

        [Fact]
        public void WirelessViewShowsTheQrCodeAndTheSearchList()
        {
            // Switches the panel to the wireless type by calling the window's showConnectPanel by
            // name, on the UI thread.
            app.Ui(() => TestEnvironment.Call(app.Main, "showConnectPanel", Utils.ConnectDeviceType.TYPE_WIRELESS_DEVICE));
            // The connect string is the loopback address and the fixture's wireless port joined by
            // a colon; this is the same string the later tests hand to a phone.
            Assert.Equal("127.0.0.1:" + AppFixture.WirelessPort, Utils.createWirelessString());
            // A background image on the type image is taken as the QR code having been drawn.
            Assert.True(app.Ui(() => connectPanel.Controls.Find("connectTypeImage", true).Single().BackgroundImage != null));
            Assert.True(app.Get<SearchDevicePanel>("searchDevicePanel").Visible);
            // Switches back to the wired type so later tests start from the USB view.
            app.Ui(() => TestEnvironment.Call(app.Main, "showConnectPanel", Utils.ConnectDeviceType.TYPE_WIRED_DEVICE));
        }

        [Fact]
        public void PhoneThatReadTheQrCodeConnectsWirelesslyAndLeavingBringsThePanelBack()
        {
            // The phone gets a discover port of 0 and the connect string, as if it had read the QR
            // code.
            using (Phone phone = new Phone("--discover-port 0 --connect " + Utils.createWirelessString()))
            {
                TestEnvironment.WaitUntil(() => app.Connected, "wireless connection");
                // IS_WIRELESS is a static on the main window class, read here directly.
                Assert.True(MainWindow.IS_WIRELESS);
                TestEnvironment.WaitUntil(() => app.Ui(() => !connectPanel.isPanelExpand()), "connect panel gone");
                // The NormalSetting page is read through the settings window's field named
                // mNormalSetting, on the UI thread.
                NormalSetting normal = app.Ui(() => TestEnvironment.Field<NormalSetting>(app.Get<GalbevoSetting>("galbevoSetting"), "mNormalSetting"));
                Assert.True(normal.isConnected && normal.m_isWireless);
            }
            // Leaving the using block ends the phone. Waiting for the disconnect keeps it from
            // carrying over into the next test.
            app.WaitDisconnected();
        }

        [Fact]
        public void PhoneChosenInTheSearchListGetsTheConnectStringAndConnects()
        {
            ListView list = app.Ui(() => (ListView)app.Get<SearchDevicePanel>("searchDevicePanel").Controls.Find("searchDeviceList", true).Single());
            // Looks up a row by its display text on the UI thread. It returns null while the phone
            // is not listed, so WaitUntil can poll it.
            Func<string, ListViewItem> item = name => app.Ui(() => list.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == name));
            // Two phones answer while the window is busy: both are listed.
            int port = ((IPEndPoint)TestEnvironment.Field<UdpClient>(DeviceDiscover.instance, "udp").Client.LocalEndPoint).Port;
            // The datagrams are sent from inside a UI call, and the UI thread is then held for
            // half a second. Both answers therefore arrive while the window cannot handle them,
            // and both must still end up listed.
            app.Ui(() =>
            {
                using (UdpClient phones = new UdpClient())
                {
                    // The text after the bar is the name the list shows, which the lookups below
                    // match.
                    foreach (string answer in new[] { "[DEVICE]##two-a|Two A", "[DEVICE]##two-b|Two B" })
                    {
                        phones.Send(Encoding.UTF8.GetBytes(answer), answer.Length, "127.0.0.1", port);
                    }
                }
                Thread.Sleep(500);
            });
            TestEnvironment.WaitUntil(() => item("Two A") != null && item("Two B") != null, "both phones listed", 5);
            // This phone answers discovery on the fixture's discover port under the name Searched.
            using (Phone phone = new Phone("--name Searched --discover-port " + AppFixture.DiscoverPort))
            {
                TestEnvironment.WaitUntil(() => item("Searched") != null, "phone listed");
                // Selecting the row stands for the user's choice. The phone then has to report
                // "CONNECTED wireless" once it has received the connect string.
                app.Ui(() => item("Searched").Selected = true);
                phone.WaitFor("CONNECTED wireless");
                TestEnvironment.WaitUntil(() => app.Connected, "connection");
            }
            app.WaitDisconnected();
        }

        [Fact]
        public void UsbPhoneConnectsThroughAdbAndTheFullscreenBarShowsItsUsbType()
        {
            // The phone reports USB2.0 as its USB type, and the app is expected to store that in
            // SettingConfig.
            using (Phone phone = app.ConnectUsb("--usb-type USB2.0"))
            {
                Assert.False(MainWindow.IS_WIRELESS);
                Assert.Equal("USB2.0", SettingConfig.getUsbType());
                // Fullscreen, back, and fullscreen again: the size a window manager keeps the window
                // to lets it take the whole screen.
                foreach (int click in new[] { 1, 2, 3 })
                {
                    app.Ui(() => app.Main.maxButton_Click(null, null));
                }
                // Finds the main window by its exact title and reads its WM_NORMAL_HINTS. The
                // "maximum size" line in those hints holds the largest width and height the window
                // manager will allow.
                string hints = TestEnvironment.Run("xprop", "-id " + TestEnvironment.Run("xdotool", "search --name ^SmartCastStudio$").Trim() + " WM_NORMAL_HINTS");
                Match maximum = Regex.Match(hints, @"maximum size: (\d+) by (\d+)");
                // Fails with the raw hints text when no maximum is set, or when the maximum is
                // smaller than the primary screen in either direction.
                Assert.True(maximum.Success && int.Parse(maximum.Groups[1].Value) >= Screen.PrimaryScreen.Bounds.Width && int.Parse(maximum.Groups[2].Value) >= Screen.PrimaryScreen.Bounds.Height, hints);
                MaxTopToolBar top = app.Get<MaxTopToolBar>("maxTopToolBar");
                Assert.True(app.Ui(() => top.Visible && app.Get<MaxBotomToolBar>("maxBotomToolBar").Visible));
                // In fullscreen, the top bar shows the USB connect panel for a wired phone.
                Assert.True(app.Ui(() => top.Controls.Find("usbConnectPanel", true).Single().Visible));
                // A fourth click leaves fullscreen and hides the top bar.
                app.Ui(() => app.Main.maxButton_Click(null, null));
                Assert.False(app.Ui(() => top.Visible));
            }
            app.WaitDisconnected();
        }

        [Fact]
        public void WarningFromThePhoneShowsThePopWindow()
        {
            using (Phone phone = app.ConnectUsb())
            {
                // Types a command into the phone process that makes it send a wired warning.
                phone.Type("warning wired");
                PopWindow pop = app.Get<PopWindow>("popWindow");
                TestEnvironment.WaitUntil(() => app.Ui(() => pop.Visible), "pop window");
                Assert.Equal(ResourceCulture.GetString("wireled_warning_title"), app.Ui(() => TestEnvironment.Field<Label>(pop, "noticeTitle").Text));
                // The pop window sits 10 pixels in from the main window's right edge and 40 below
                // its top. For example, with Right 1000, Top 100 and a width of 300, it lands at
                // (690, 140).
                Assert.Equal(app.Ui(() => new Point(app.Main.Right - pop.Width - 10, app.Main.Top + 40)), app.Ui(() => pop.Location));
            }
            app.WaitDisconnected();
        }
    
        [Fact]
        public void WithAutoConnectOffAUsbPhoneIsOnlyShownUntilTheUsbButtonIsPressed()
        {
            // Auto-connect is off only for this test. The finally block turns it back on even when
            // an assertion fails, so later tests still connect on their own.
            SettingConfig.setAutoConnected(false);
            try
            {
                using (Phone phone = new Phone("--usb --discover-port 0"))
                {
                    // The phone's name in the panel title shows it was detected without being
                    // connected.
                    TestEnvironment.WaitUntil(() => app.Ui(() => connectPanel.Controls.Find("connectTypeTitle", true).Single().Text.Contains("STANDIN01")), "phone shown");
                    // Gives an automatic connection time to happen, so the following check shows
                    // the app really held back.
                    System.Threading.Thread.Sleep(2500);
                    Assert.False(app.Connected);
                    Panel switchPanel = app.Get<Panel>("connectSwitchPanel");
                    // Pressing the USB button in the switch panel is the manual connect.
                    app.Ui(() => switchPanel.Controls.OfType<Button>().Single(b => b.Text == "USB").PerformClick());
                    TestEnvironment.WaitUntil(() => app.Connected, "USB connection");
                }
                // The wait sits inside try, so auto-connect comes back only after the phone is
                // gone.
                app.WaitDisconnected();
            }
            finally
            {
                SettingConfig.setAutoConnected(true);
            }
        }

        [Fact]
        public void SingleWindowChangeWhileConnectedReconnectsAndPlacesTheVideoAnew()
        {
            using (Phone phone = app.ConnectUsb())
            {
                VideoContainer video = app.Get<VideoContainer>("videoContainer");
                NormalSetting normal = app.Ui(() => TestEnvironment.Field<NormalSetting>(app.Get<GalbevoSetting>("galbevoSetting"), "mNormalSetting"));
                // Runs the setting off, then on. Each change must produce a new CONNECTED line and
                // leave the video embedded exactly when single window is on.
                foreach (bool single in new[] { false, true })
                {
                    // Counts the phone's CONNECTED lines before the change, so a reconnection
                    // shows up as a larger count.
                    int connections = phone.Lines().Count(l => l.StartsWith("CONNECTED"));
                    app.Ui(() =>
                    {
                        // Sets the box, calls its click handler by name, then presses confirm on
                        // the setting's alert dialog.
                        TestEnvironment.Field<CheckBox>(normal, "singleWindow").Checked = single;
                        TestEnvironment.Call(normal, "singleWindow_clicked", null, null);
                        TestEnvironment.Field<NRoundButton>(normal.mAlartDialog, "confirmButton").PerformClick();
                    });
                    Assert.Equal(single, SettingConfig.singleWindow());
                    TestEnvironment.WaitUntil(() => phone.Lines().Count(l => l.StartsWith("CONNECTED")) > connections, "reconnection");
                    TestEnvironment.WaitUntil(() => app.Connected && app.Ui(() => TestEnvironment.Field<bool>(video, "embedded")) == single, "video placed");
                }
            }
            app.WaitDisconnected();
        }
    }
}
