/*
 * Starts the program's main window once on its own STA thread for every test in the "app"
 * collection, after pointing its settings at local test ports, the adb stub and a temp record
 * folder. Tests reach the window only through Ui and Get, which run their code on that thread with
 * Invoke. ConnectUsb starts a Phone and waits for the window's private isConnected field to turn
 * true; WaitDisconnected waits for it to turn false and then for the connect panel to finish
 * sliding in.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using SmartCastStudio.velvilix.commonutil;
using Xunit;
using MainWindow = SmartCastStudio.velvilix.mainwindow.SmartCastStudio;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SmartCastStudio.Tests
{
    /// <summary>
    /// The program as it starts: its main window on a UI thread of its own, with its settings
    /// pointed at this machine's stand-ins (test ports, the adb stand-in, a temp record folder).
    /// </summary>
    public sealed class AppFixture : IDisposable
    {
        public const int WirelessPort = 41011;
        public const int DiscoverPort = 41010;

        public MainWindow Main { get; private set; }
        public string RecordPath { get; } = Path.Combine(TestEnvironment.Temp, "records");

        public AppFixture()
        {
            // The settings are written before the window is constructed, so they are already in
            // place when it starts.
            SettingConfig.set("wirelessPort", WirelessPort);
            SettingConfig.set("wirelessHost", "127.0.0.1");
            SettingConfig.set("discoverAddress", "127.0.0.1");
            SettingConfig.set("discoverPort", DiscoverPort);
            SettingConfig.set("usbLocalPort", 41012);
            SettingConfig.set("adbPath", Path.Combine(TestEnvironment.Root, "stubs", "adb"));
            SettingConfig.setRecordPath(RecordPath);
            ManualResetEvent loaded = new ManualResetEvent(false);
            Exception failure = null;
            // The window belongs to the thread that creates it, so it is created here, where
            // Application.Run runs its message loop.
            Thread ui = new Thread(() =>
            {
                try
                {
                    Main = new MainWindow();
                    Main.Load += (sender, e) => loaded.Set();
                    Application.Run(Main);
                }
                catch (Exception e)
                {
                    failure = e;
                    // Setting loaded on failure too lets the wait below return at once, so
                    // Assert.Null reports the exception instead of a 60 second timeout.
                    loaded.Set();
                }
            });
            ui.SetApartmentState(ApartmentState.STA);
            // A background thread does not keep the test process alive if the window stays open.
            ui.IsBackground = true;
            ui.Start();
            Assert.True(loaded.WaitOne(60000), "main window did not load");
            Assert.Null(failure);
        }

        public T Ui<T>(Func<T> func)
        {
            // Invoke blocks until func has run on the UI thread, and its object result is cast
            // back to T.
            return (T)Main.Invoke(func);
        }

        public void Ui(Action action)
        {
            Main.Invoke(action);
        }

        public T Get<T>(string field)
        {
            // Reads a private field of the window by name, for example Get<bool>("isConnected").
            return Ui(() => TestEnvironment.Field<T>(Main, field));
        }

        public bool Connected => Get<bool>("isConnected");

        /// <summary>A phone stand-in on USB (through the adb stand-in), connected.</summary>
        public Phone ConnectUsb(string arguments = "")
        {
            Phone phone = new Phone("--usb --discover-port 0 " + arguments);
            TestEnvironment.WaitUntil(() => Connected, "USB connection");
            return phone;
        }

        /// <summary>
        /// Waits for the phone to go and the connect panel to slide back in: the panel drops a
        /// request made while it slides.
        /// </summary>
        public void WaitDisconnected()
        {
            TestEnvironment.WaitUntil(() => !Connected, "disconnection");
            ConnectPanelIn();
        }

        public void ConnectPanelIn()
        {
            velvilix.connectpanel.ConnectPanel panel = Get<velvilix.connectpanel.ConnectPanel>("connectPanel");
            // The panel counts as in only when it is expanded, its right edge meets the window's
            // right edge (X == ClientSize.Width - Width) and its slide worker is idle.
            TestEnvironment.WaitUntil(() => Ui(() => panel.isPanelExpand() && panel.Location.X == Main.ClientSize.Width - panel.Width
                && !TestEnvironment.Field<System.ComponentModel.BackgroundWorker>(panel, "slideWorker").IsBusy), "connect panel slid in");
        }

        public void Dispose()
        {
            Ui(() => Main.Close());
            TestEnvironment.Run(Path.Combine(TestEnvironment.Root, "stubs", "adb"), "kill-server");
        }
    }

    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }
}
