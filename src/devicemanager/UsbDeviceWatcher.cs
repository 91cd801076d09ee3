/*
 * Polls on a thread-pool timer. When no phone is connected, it runs adb devices and reports the
 * first ready serial through onState. If allowed, it then forwards a local port to the phone and
 * hands a new loopback TcpClient to onConnect. The busy flag keeps overlapping ticks from running
 * adb at the same time. devices only parses adb's listing and can be used on its own.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Sockets;
using SmartCastStudio.velvilix.commonutil;

namespace SmartCastStudio.velvilix.devicemanager
{
    /// <summary>
    /// Asks adb (the adbPath setting) every 2 s for attached phones. A phone not connected yet gets
    /// its port forwarded to usbLocalPort and is connected to, by itself when the auto-connect
    /// setting is on, else once the user asks (connectRequested).
    /// </summary>
    public class UsbDeviceWatcher
    {
        /// <summary>
        /// The phone-side port that the adb forward points at.
        /// </summary>
        public const int PHONE_PORT = 27183;

        private readonly Func<bool> isConnected;
        private readonly Action<string> onState;
        private readonly Action<TcpClient> onConnect;
        private System.Threading.Timer timer;
        /// <summary>
        /// Holds 0 or 1 and is swapped with Interlocked.Exchange; it is 1 while a poll is running.
        /// </summary>
        private int busy;

        /// <summary>
        /// A request made with no phone attached stays pending, because the empty-list return comes
        /// before the reset.
        /// </summary>
        public bool connectRequested { get; set; }

        /// <param name="onState">the USB title to show: the phone found, or empty for none</param>
        public UsbDeviceWatcher(Func<bool> isConnected, Action<string> onState, Action<TcpClient> onConnect)
        {
            this.isConnected = isConnected;
            this.onState = onState;
            this.onConnect = onConnect;
        }

        public void start()
        {
            // The first poll runs at once, then one runs every 2000 ms.
            timer = new System.Threading.Timer(poll, null, 0, 2000);
        }

        public void stop()
        {
            timer?.Dispose();
        }

        public static List<string> devices(string output)
        {
            List<string> serials = new List<string>();
            foreach (string line in output.Split('\n'))
            {
                // Keeps only lines of the form serial, tab, "device"; e.g. "abc123\tdevice" yields
                // "abc123", while unauthorized or offline lines and the header are skipped. Trim
                // also removes a trailing '\r'.
                string[] parts = line.Trim().Split('\t');
                if (parts.Length == 2 && parts[1] == "device")
                {
                    serials.Add(parts[0]);
                }
            }
            return serials;
        }

        private void poll(object state)
        {
            // Exchange sets busy to 1 and returns the old value, so a tick that gets 1 back leaves
            // without disturbing the poll already running.
            if (isConnected() || System.Threading.Interlocked.Exchange(ref busy, 1) == 1)
            {
                return;
            }
            try
            {
                List<string> serials = devices(adb("devices"));
                if (serials.Count == 0)
                {
                    onState("");
                    return;
                }
                // With several phones attached, only the first one listed is used.
                onState(serials[0]);
                if (!SettingConfig.isAutoConnected() && !connectRequested)
                {
                    return;
                }
                // The flag is cleared before connecting, so with auto-connect off a failed attempt
                // is not repeated until the user asks again.
                connectRequested = false;
                int localPort = SettingConfig.get("usbLocalPort", 40012);
                // The forward maps localPort on this PC to PHONE_PORT on the phone, so a loopback
                // connection reaches the phone. adb's output is discarded here.
                adb("-s " + serials[0] + " forward tcp:" + localPort + " tcp:" + PHONE_PORT);
                // The TcpClient constructor connects at once. A refused connection throws and is
                // logged below.
                onConnect(new TcpClient("127.0.0.1", localPort));
            }
            catch (Exception e)
            {
                LoggerUtils.Error("usb connect error:" + e.Message);
            }
            finally
            {
                // The reset sits in finally, so neither an exception nor an early return leaves
                // later polls blocked.
                busy = 0;
            }
        }

        private static string adb(string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(SettingConfig.get("adbPath", "adb"), arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                CreateNoWindow = true,
            };
            using (Process process = Process.Start(info))
            {
                // Standard output is read to the end before WaitForExit, so adb cannot block on a
                // full pipe.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }
    }
}
