/*
 * Calls the program's own classes directly, without the phone script, and checks the rules they
 * keep. These cover key and modifier mapping, dialog answers, per-package default keyboards, key
 * layout loading, log cleanup and naming, frame-rate intervals, settings persistence, adb device
 * parsing, the framed TCP protocol, UDP discovery, recording boundaries and the setting-change
 * throttle. One Recorder class implements every callback interface involved and logs each call as
 * a string or value, so a test asserts on the ordered list. The tests that change the discovery,
 * expanding, audio and video settings put the old values back in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.Json.Nodes;
using System.Windows.Forms;
using SmartCastStudio.velvilix.commonui;
using SmartCastStudio.velvilix.commonutil;
using SmartCastStudio.velvilix.connection.discoversocket;
using SmartCastStudio.velvilix.devicemanager;
using SmartCastStudio.velvilix.devicemanager.revertcontroll.keymap;
using SmartCastStudio.velvilix.keyboardmanager;
using SmartCastStudio.velvilix.other;
using SmartCastStudio.velvilix.renderwindow;
using SmartCastStudio.velvilix.settingwindow;
using Xunit;
using SettingType = SmartCastStudio.velvilix.settingwindow.SettingBaseForm.SettingType;

namespace SmartCastStudio.Tests
{
    /// <summary>The rules and error paths the program's jobs rest on, called on its own classes.
    /// Forms are made on the program's UI thread: under Mono the first thread to make one keeps
    /// the posts of every BackgroundWorker.</summary>
    [Collection("app")]
    public class RuleTests
    {
        private readonly AppFixture app;

        public RuleTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>
        /// A single listener for all the callbacks here, so one ordered list shows every call the
        /// tested code made.
        /// </summary>
        private class Recorder : PhoneConnection.Listener, DeviceDiscover.DiscoverCallBack, FPSCounter.FPSCounterCallBack, SettingBaseForm.SettingValueCallBack,
            AlartDialog.PostiveButtonClick, AlartDialog.NegativeButtonClick
        {
            private readonly List<object> events = new List<object>();
            /// <summary>
            /// Set by onClosed instead of being added to the list, so a test can block on the close
            /// while the list holds only data.
            /// </summary>
            public readonly System.Threading.ManualResetEvent closed = new System.Threading.ManualResetEvent(false);

            private void add(object e) { lock (events) events.Add(e); }
            /// <summary>
            /// The list is locked on add and copied here, so the test can read it while callbacks
            /// still append.
            /// </summary>
            public object[] all() { lock (events) return events.ToArray(); }

            public void onMessage(PhoneConnection connection, JsonObject message) { add(message.ToJsonString()); }
            /// <summary>
            /// Only the first length bytes are kept, so the test compares exactly what was
            /// delivered.
            /// </summary>
            public void onVideo(byte[] data, int length) { add(data.Take(length).ToArray()); }
            public void onClosed(PhoneConnection connection) { closed.Set(); }
            public void newAccessPoint(string name, string deviceId) { add("new " + deviceId + " " + name); }
            public void newConnection(string name) { add("connect " + name); }
            public void nameChanged() { add("renamed"); }
            public void onFPSCallBack(int renderFPS, int skipFPS) { add(renderFPS + "/" + skipFPS); }
            public void settingOptionChange(SettingType settingType) { add(settingType); }
            /// <summary>
            /// Both dialog interfaces declare onClick(bool), so each is implemented explicitly and
            /// tagged with its own prefix.
            /// </summary>
            void AlartDialog.PostiveButtonClick.onClick(bool isPositiveButtonClick) { add("positive " + isPositiveButtonClick); }
            void AlartDialog.NegativeButtonClick.onClick(bool isPositiveButtonClick) { add("negative " + isPositiveButtonClick); }
        }

        private static object callStatic(Type type, string name, params object[] args)
        {
            // Finds only non-public static methods; a missing name gives null from GetMethod and
            // the Invoke call throws.
            return type.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
        }

        private static byte[] utf8(string text) => Encoding.UTF8.GetBytes(text);

        [Fact]
        public void AltBlocksCharacterKeysNotNavigationKeysUnlistedKeysAreUnknownAndModifierFlagsCombine()
        {
            Func<Keys, AndroidKeycode> key = k => KeyCodeUtils.convertKeyCode(new KeyEventArgs(k));
            // Control and Shift do not block a character key, but Alt does (C becomes UNKNOWN),
            // while Alt with an arrow key still maps. A key absent from the table, such as F1, is
            // UNKNOWN.
            Assert.Equal(AndroidKeycode.AKEYCODE_C, key(Keys.C | Keys.Control | Keys.Shift));
            Assert.Equal(AndroidKeycode.AKEYCODE_UNKNOWN, key(Keys.C | Keys.Alt));
            Assert.Equal(AndroidKeycode.AKEYCODE_DPAD_LEFT, key(Keys.Left | Keys.Alt));
            Assert.Equal(AndroidKeycode.AKEYCODE_UNKNOWN, key(Keys.F1));
            // The three modifier flags combine by OR into one metastate value; a key with no
            // modifiers gives AMETA_NONE.
            Assert.Equal((AndroidMetastate)(4096 | 2 | 1), KeyCodeUtils.convertMetastate(new KeyEventArgs(Keys.A | Keys.Control | Keys.Shift | Keys.Alt)));
            Assert.Equal(AndroidMetastate.AMETA_NONE, KeyCodeUtils.convertMetastate(new KeyEventArgs(Keys.A)));
        }

        [Fact]
        public void DialogCancelAndCloseAnswerTheNegativeHandlerAndConfirmThePositiveOne()
        {
            app.Ui(() =>
            {
                AlartDialog dialog = new AlartDialog();
                Recorder recorder = new Recorder();
                dialog.setPositiveButtonClick(recorder);
                dialog.setNegativeButtonClick(recorder);
                // One dialog is shown again for each button, and every button must hide it. Cancel
                // and close both answer the negative handler with False; only confirm answers the
                // positive one with True.
                foreach (string button in new[] { "cancelButton", "closeButton", "confirmButton" })
                {
                    dialog.Show();
                    TestEnvironment.Field<Button>(dialog, button).PerformClick();
                    Assert.False(dialog.Visible, button);
                }
                dialog.Dispose();
                Assert.Equal(new object[] { "negative False", "negative False", "positive True" }, recorder.all());
            });
        }

        [Fact]
        public void ExpandedModeKeepsItsOwnDefaultLayoutAndAnEmptyEntryFallsBackToKeyboard1AfterRestart()
        {
            const string package = "rule.test.game";
            // The expanding setting is global, so its value is kept here and restored at the end.
            bool expanding = SettingConfig.isExpanding();
            KeyboardManager manager = new KeyboardManager(null);
            manager.init();
            try
            {
                SettingConfig.setExpanding(true);
                manager.setDefaultKeyboard(package, "keyboard3");
                SettingConfig.setExpanding(false);
                // A layout set while expanding is on must not show as the default when expanding
                // is off.
                Assert.False(manager.hasDefaultKeyboard(package));
                // The empty entry is stored for the off mode and must come back as keyboard1 after
                // a restart.
                manager.setDefaultKeyboard(package, "");

                // A new manager reads the stored defaults again, as after a restart; the on mode
                // must still give keyboard3.
                KeyboardManager restarted = new KeyboardManager(null);
                restarted.init();
                Assert.True(restarted.hasDefaultKeyboard(package));
                Assert.Equal("keyboard1", restarted.getDefaultKeyboard(package));
                SettingConfig.setExpanding(true);
                Assert.Equal("keyboard3", restarted.getDefaultKeyboard(package));
            }
            finally
            {
                // Both modes keep their own entries, so the package is removed once with expanding
                // on and once with it off.
                SettingConfig.setExpanding(true);
                manager.removeDefaultKeyboard(package);
                SettingConfig.setExpanding(false);
                manager.removeDefaultKeyboard(package);
                SettingConfig.setExpanding(expanding);
            }
        }

        [Fact]
        public void MissingUnreadableOrNullKeyLayoutLoadsEmpty()
        {
            const string package = "rule.test.layout";
            // keyboard2 holds cut-off JSON and keyboard3 a bare null; keyboard1 is not written
            // here. All three must load with neither steerWheel nor mouseMove set.
            File.WriteAllText(Path.Combine(KeyMap.getKeyMapPath(package), "keyboard2"), "{\"steerWheel\": ");
            File.WriteAllText(Path.Combine(KeyMap.getKeyMapPath(package), "keyboard3"), "null");
            foreach (string script in new[] { "keyboard1", "keyboard2", "keyboard3" })
            {
                KeyMap map = KeyMap.load(package, script);
                Assert.True(map.steerWheel == null && map.mouseMove == null, script);
            }
        }

        private static string logFolder => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SmartCastStudio", "logs");

        [Fact]
        public void LogCleanupDeletesDatedLogsFromSevenDaysBackAndOldCrashFilesOnly()
        {
            LoggerUtils.Info("log cleanup test");
            string crash = Directory.CreateDirectory(Path.Combine(logFolder, "crash")).FullName;
            // A format pattern; each {0} below is filled with a date, for example a name such as
            // 20240101.log.1.
            string dated = Path.Combine(logFolder, "{0:yyyyMMdd}.log.1");
            // Logs dated 7 and 6 days back, an undated one, an old and a new crash file.
            string[] files = { string.Format(dated, DateTime.Now.AddDays(-7)), string.Format(dated, DateTime.Now.AddDays(-6)),
                Path.Combine(logFolder, "abcdefgh.log.1"), Path.Combine(crash, "old.dmp"), Path.Combine(crash, "new.dmp") };
            Array.ForEach(files, file => File.WriteAllText(file, "x"));
            // Mono reports the earlier of the change and write times as the creation time.
            File.SetCreationTime(files[3], DateTime.Now.AddDays(-8));
            // Both times are set eight days back so the crash file counts as old whichever time is
            // read.
            File.SetLastWriteTime(files[3], DateTime.Now.AddDays(-8));

            // The logger's private static field is passed in along with the LogSettings resource
            // and false.
            object log = typeof(LoggerUtils).GetField("log", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            callStatic(typeof(LoggerUtils), "DeleteOutdatedLogFiles", log, global::SmartCastStudio.Properties.Resources.LogSettings, false);

            // The log from seven days back and the eight-day-old crash file go; the six-day log,
            // the undated one and the new crash file stay.
            Assert.Equal(new[] { false, true, true, false, true }, files.Select(File.Exists));
        }

        [Fact]
        public void InfoMessagesLandInTodaysDatedLogFileWithTheCallerName()
        {
            string marker = "rule-test-" + Guid.NewGuid();
            LoggerUtils.Info(marker);
            // Today's file is named by date and process id, for example 20240101.log.4242.
            string file = Path.Combine(logFolder, DateTime.Now.ToString("yyyyMMdd") + ".log." + Process.GetCurrentProcess().Id);
            // Sharing ReadWrite and Delete lets the file open while the logger still holds it for
            // writing.
            using (StreamReader reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)))
            {
                // The level is padded to two spaces and followed by the calling class name in
                // brackets.
                Assert.Contains("INFO  [RuleTests] " + marker, reader.ReadToEnd());
            }
        }

        [Fact]
        public void EachFpsReportCoversOnlyTheLastIntervalAndStopClearsTheCounts()
        {
            FPSCounter counter = new FPSCounter();
            Recorder recorder = new Recorder();
            counter.registerFPSCallBack(recorder);
            counter.addRenderedFrame();
            counter.addRenderedFrame();
            counter.addSkippedFrame();
            // Trace: the first tick reports 2 rendered and 1 skipped as "2/1". The second tick saw
            // no frames, so it reports "0/0".
            counter.timerEvent(null, null);
            counter.timerEvent(null, null);
            counter.addRenderedFrame();
            // stop clears the pending rendered frame, so the tick after it also reports "0/0".
            counter.stop();
            counter.timerEvent(null, null);
            Assert.Equal(new object[] { "2/1", "0/0", "0/0" }, recorder.all());
        }

        private static JsonObject loadSettings() => (JsonObject)callStatic(typeof(SettingConfig), "load");

        [Fact]
        public void SettingsSurviveARestartWithTheirTypesAndAnUnreadableFileFallsBackToDefaults()
        {
            // 12345678901 is past the int range, so reading it back as a long checks the type
            // survives the save.
            SettingConfig.set("ruleTestNumber", 12345678901L);
            SettingConfig.set("ruleTestText", "C:\\Videos \"mine\"");
            // A restart: the settings read again from the file.
            typeof(SettingConfig).GetField("settings", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, loadSettings());
            Assert.Equal(12345678901L, SettingConfig.get("ruleTestNumber", 0L));
            Assert.Equal("C:\\Videos \"mine\"", SettingConfig.get("ruleTestText", ""));

            string path = SettingConfig.settingPath();
            string saved = File.ReadAllText(path);
            try
            {
                // Cut-off JSON and a JSON array that is not an object must each load as an empty
                // object. The finally block writes the saved file back either way.
                File.WriteAllText(path, "{\"language\": 1,");
                Assert.Empty(loadSettings());
                File.WriteAllText(path, "[1, 2]");
                Assert.Empty(loadSettings());
            }
            finally
            {
                File.WriteAllText(path, saved);
            }
        }

        [Fact]
        public void OnlyAuthorizedOnlinePhonesCountInAdbDevicesOutput()
        {
            // Line ends are mixed \r\n and \n. Only entries in the "device" state count, while
            // blank lines and the daemon notice are skipped.
            string output = "List of devices attached\r\nAAA\tdevice\r\nBBB\tunauthorized\nCCC\toffline\n\n* daemon started successfully\nDDD\tdevice\n";
            Assert.Equal(new[] { "AAA", "DDD" }, UsbDeviceWatcher.devices(output));
        }

        private static byte[] frame(char kind, byte[] payload)
        {
            int n = payload.Length;
            // One kind byte, then the payload length as four big-endian bytes, then the payload;
            // for example, a 3-byte payload gives 'J', 0, 0, 0, 3, and then the three bytes.
            return new[] { (byte)kind, (byte)(n >> 24), (byte)(n >> 16), (byte)(n >> 8), (byte)n }.Concat(payload).ToArray();
        }

        [Fact]
        public void PhoneMessagesArriveWholeBothWaysAndAPeerClosingMidMessageEndsWithOnClosed()
        {
            // Port 0 lets the system pick a free port. The connecting client goes to
            // PhoneConnection, and the accepted socket plays the phone.
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            TcpClient pc = new TcpClient("127.0.0.1", ((IPEndPoint)server.LocalEndpoint).Port);
            using (TcpClient phone = server.AcceptTcpClient())
            {
                // Stopping the listener after the one accept leaves both ends of the pair open.
                server.Stop();
                Recorder recorder = new Recorder();
                PhoneConnection connection = new PhoneConnection(pc, false, recorder);
                connection.start();
                byte[] video = new byte[200 * 1024];
                // A fixed seed makes the 200 KiB payload the same on every run.
                new Random(1).NextBytes(video);
                // Both messages in full, then a third cut off after its first 4 payload bytes.
                byte[] sent = frame('J', utf8("{\"type\":\"info\"}")).Concat(frame('V', video)).Concat(frame('J', utf8("{\"type\":\"screen\"}")).Take(9)).ToArray();
                NetworkStream stream = phone.GetStream();
                stream.ReadTimeout = 5000;
                connection.send(new JsonObject { ["type"] = "key", ["keycode"] = 4 });
                // 31 bytes are a 5-byte header plus the 26 characters of the key message's JSON.
                Assert.Equal(frame('J', utf8("{\"type\":\"key\",\"keycode\":4}")), new BinaryReader(stream).ReadBytes(31));
                stream.Write(sent, 0, sent.Length);
                phone.Close();
                Assert.True(recorder.closed.WaitOne(5000), "onClosed not called");
                // The cut-off third message must not be delivered; the close still ends with
                // onClosed.
                Assert.Equal(new object[] { "{\"type\":\"info\"}", video }, recorder.all());
            }
        }

        [Fact]
        public void SearchAnswersListAPhoneOnceReportRenamesAndConnectGoesOnlyToAKnownPhone()
        {
            // The discovery settings in use are kept here and written back in finally.
            string address = SettingConfig.get("discoverAddress", "255.255.255.255");
            int port = SettingConfig.get("discoverPort", 40010);
            DeviceDiscover discover = new DeviceDiscover();
            Recorder recorder = new Recorder();
            discover.registerCallBack(recorder);
            using (UdpClient phone = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                try
                {
                    phone.Client.ReceiveTimeout = 5000;
                    SettingConfig.set("discoverAddress", "127.0.0.1");
                    SettingConfig.set("discoverPort", ((IPEndPoint)phone.Client.LocalEndPoint).Port);
                    discover.start();
                    // The discoverer's private socket gives the port its packets come from, so
                    // answers can be sent back to it.
                    IPEndPoint pc = new IPEndPoint(IPAddress.Loopback, ((IPEndPoint)TestEnvironment.Field<UdpClient>(discover, "udp").Client.LocalEndPoint).Port);
                    IPEndPoint from = null;
                    // The next search, or other packet, from this discoverer; the program's own may be searching too.
                    Func<bool, string> receive = search =>
                    {
                        string text;
                        // Packets from other ports are skipped. So are packets of the wrong kind:
                        // a search when search is false, anything else when true.
                        do text = Encoding.UTF8.GetString(phone.Receive(ref from)); while (from.Port != pc.Port || (text == "[SEARCH]") != search);
                        return text;
                    };
                    receive(true);
                    // The answer without a pipe lists nothing. The repeated Pixel answer lists p1
                    // only once, the new name reports a rename, and p2 is listed as new.
                    foreach (string answer in new[] { "[DEVICE]##nopipe", "[DEVICE]##p1|Pixel", "[DEVICE]##p1|Pixel", "[DEVICE]##p1|Pixel 8", "[DEVICE]##p2|Other" })
                    {
                        phone.Send(utf8(answer), utf8(answer).Length, pc);
                    }
                    TestEnvironment.WaitUntil(() => recorder.all().Contains("new p2 Other"), "second phone listed", 5);
                    Assert.Equal(new object[] { "new p1 Pixel", "renamed", "new p2 Other" }, recorder.all());
                    // Connecting to an unknown id returns false. A known id sends the text to the
                    // phone and reports the phone's current name, Pixel 8.
                    Assert.False(discover.connect("[CONNECT]##p9|127.0.0.1:41011"));
                    Assert.True(discover.connect("[CONNECT]##p1|127.0.0.1:41011"));
                    Assert.Equal("[CONNECT]##p1|127.0.0.1:41011", receive(false));
                    Assert.Equal("connect Pixel 8", recorder.all().Last());
                }
                finally
                {
                    discover.stop();
                    SettingConfig.set("discoverAddress", address);
                    SettingConfig.set("discoverPort", port);
                }
            }
        }

        private static readonly byte[] Sps = { 0x67, 0x42, 0xc0, 0x1e };
        private static readonly byte[] Pps = { 0x68, 0xce, 0x38, 0x80 };
        // An IDR slice with first_mb_in_slice 0 and an emulation-prevention 00 00 03 inside.
        private static readonly byte[] Idr = { 0x65, 0x88, 0x00, 0x00, 0x03, 0x01, 0x84 };
        private static readonly byte[] IdrLaterSlice = { 0x65, 0x08, 0x11 };
        private static readonly byte[] Slice = { 0x41, 0x9a, 0x22 };
        private static readonly byte[] Aud = { 0x09, 0xf0 };

        /// <summary>
        /// Puts a four-byte start code before each unit.
        /// </summary>
        private static byte[] annexB(params byte[][] nals) => nals.SelectMany(n => new byte[] { 0, 0, 0, 1 }.Concat(n)).ToArray();

        // Three- and four-byte start codes in turn, fed in small chunks so start codes straddle
        // the calls as they may in the decoder's input.
        private static void feed(VideoRecorder recorder, params byte[][] nals)
        {
            // Even-indexed units get the four-byte start code and odd-indexed ones the three-byte
            // form, and the data is written three bytes at a time.
            byte[] data = nals.SelectMany((n, i) => new byte[] { 0, 0, 0, 1 }.Skip(i % 2).Concat(n)).ToArray();
            for (int i = 0; i < data.Length; i += 3)
            {
                recorder.write(data, i, Math.Min(3, data.Length - i));
            }
        }

        [Fact]
        public void EachRecordingBeginsWithTheLatestSpsAndPpsAtTheFirstIdrSliceAfterItsStart()
        {
            string first = Path.Combine(TestEnvironment.Temp, "rule-first.h264");
            string second = Path.Combine(TestEnvironment.Temp, "rule-second.h264");
            VideoRecorder recorder = new VideoRecorder();
            recorder.start(first);
            // Of this stream, the first file must hold only Sps, Pps, the second Idr and the Slice
            // after it. Nothing before that Idr is kept, and neither is the trailing Aud.
            feed(recorder, Idr, Slice, Sps, Pps, Slice, IdrLaterSlice, Idr, Slice, Aud);
            recorder.stop();
            // Started mid-stream, after the SPS and PPS went by.
            recorder.start(second);
            // The Sps and Pps seen during the first recording are written again before this
            // recording's Idr, and the leading Slice is dropped.
            feed(recorder, Slice, Idr, Aud);
            recorder.stop();
            Assert.Equal(annexB(Sps, Pps, Idr, Slice), File.ReadAllBytes(first));
            Assert.Equal(annexB(Sps, Pps, Idr), File.ReadAllBytes(second));
        }

        [Fact]
        public void ASecondChangeOfTheSameKindWithin1500MsIsBlockedAndReselectingTheStoredValueDoesNothing()
        {
            int audio = SettingConfig.getAudioSourceValue();
            int video = SettingConfig.getDisplayQuaValue();
            // Three audio values other than the stored one, so each click below is a real change.
            int[] otherAudio = new[] { 0, 1, 2, 3 }.Where(v => v != audio).ToArray();
            app.Ui(() =>
            {
                NormalSetting normal = new NormalSetting();
                Recorder recorder = new Recorder();
                normal.registerValueCallBack(recorder);
                normal.setConnect(true);
                try
                {
                    normal.settingClick(SettingType.TYPE_AUDIO, otherAudio[0]);
                    // The second audio change within 1500 ms is blocked: the stored value stays
                    // otherAudio[0] and a notice dialog is shown.
                    normal.settingClick(SettingType.TYPE_AUDIO, otherAudio[1]);
                    Assert.Equal(otherAudio[0], SettingConfig.getAudioSourceValue());
                    Assert.True(normal.mAlartDialog.Visible, "no notice for the blocked change");
                    normal.mAlartDialog.Hide();
                    // Picking the value already stored changes nothing and shows no notice.
                    normal.settingClick(SettingType.TYPE_AUDIO, otherAudio[0]);
                    Assert.False(normal.mAlartDialog.Visible);
                    int[] otherVideo = new[] { 0, 1, 2 }.Where(v => v != video).ToArray();
                    normal.settingClick(SettingType.TYPE_VIDEO, otherVideo[0]);
                    // The throttle is per kind, so the first video change goes through right after
                    // the audio ones while the second is blocked.
                    normal.settingClick(SettingType.TYPE_VIDEO, otherVideo[1]);
                    Assert.Equal(otherVideo[0], SettingConfig.getDisplayQuaValue());
                    // The callback fires once for each accepted change: one audio, then one video.
                    Assert.Equal(new object[] { SettingType.TYPE_AUDIO, SettingType.TYPE_VIDEO }, recorder.all());
                }
                finally
                {
                    // Puts back the stored audio and video values this test changed.
                    SettingConfig.setAudioSourceValue(audio);
                    SettingConfig.setDisplayQuaValue(video);
                    normal.mAlartDialog?.Dispose();
                    normal.Dispose();
                }
            });
        }
    }
}
