/*
 * Runs discovery over one UDP socket that a timer and a background reader thread share. The timer
 * fires search. The reader parses each reply and passes it to onDevice, which records the phone's
 * endpoint and name under the devices lock and raises callbacks. connect later looks up the
 * endpoint by the id inside the connect string and sends from the same socket. start must run
 * before search or connect use udp. stop disposes the timer and closes the socket, which ends the
 * reader with a logged exception.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using SmartCastStudio.velvilix.commonutil;

namespace SmartCastStudio.velvilix.connection.discoversocket
{
    /// <summary>
    /// Finds phones on the network: sends "[SEARCH]" every 2 s to the discoverAddress and
    /// discoverPort settings, takes the "[DEVICE]##id|name" answers, and sends a connect string to
    /// the phone chosen.
    /// </summary>
    public class DeviceDiscover
    {
        /// <summary>
        /// newAccessPoint and nameChanged run on the reader thread, and newConnection runs on the
        /// thread that calls connect, never on the UI thread by itself.
        /// </summary>
        public interface DiscoverCallBack
        {
            void newAccessPoint(string name, string deviceId);
            void newConnection(string name);
            void nameChanged();
        }

        /// <summary>
        /// The program's one discoverer, which SearchDevicePanel hands the chosen phone to.
        /// </summary>
        public static DeviceDiscover instance = new DeviceDiscover();

        private const string SEARCH = "[SEARCH]";
        private const string DEVICE = "[DEVICE]##";

        private readonly List<DiscoverCallBack> callBacks = new List<DiscoverCallBack>();
        /// <summary>
        /// devices and names are keyed by the same id and guarded by the devices lock. A repeated
        /// announcement overwrites both, so the latest sender address wins.
        /// </summary>
        private readonly Dictionary<string, IPEndPoint> devices = new Dictionary<string, IPEndPoint>();
        private readonly Dictionary<string, string> names = new Dictionary<string, string>();
        private UdpClient udp;
        private System.Threading.Timer searchTimer;

        public void registerCallBack(DiscoverCallBack callBack)
        {
            callBacks.Add(callBack);
        }

        public void start()
        {
            // Port 0 lets the OS pick a free local port. Replies come back to that port, so this
            // one socket both sends the searches and receives the answers.
            udp = new UdpClient(new IPEndPoint(IPAddress.Any, 0));
            udp.EnableBroadcast = true;
            new Thread(receiveLoop) { IsBackground = true, Name = "DeviceDiscover" }.Start();
            // Due time 0 sends the first search at once, then every 2000 ms on a thread-pool
            // thread.
            searchTimer = new System.Threading.Timer(search, null, 0, 2000);
        }

        public void stop()
        {
            searchTimer?.Dispose();
            udp?.Close();
        }

        private void search(object state)
        {
            try
            {
                byte[] data = Encoding.UTF8.GetBytes(SEARCH);
                // Both settings are read on every tick, so a changed value applies from the next
                // search. A send error is only logged, and the timer keeps running.
                udp.Send(data, data.Length, SettingConfig.get("discoverAddress", "255.255.255.255"), SettingConfig.get("discoverPort", 40010));
            }
            catch (Exception e)
            {
                LoggerUtils.Error("search error:" + e.Message);
            }
        }

        /// <summary>
        /// Sends "[CONNECT]##deviceId|host:port" to the phone that announced deviceId.
        /// </summary>
        public bool connect(string connectString)
        {
            // The id is the text between the first "##" and the next '|'; e.g.
            // "[CONNECT]##abc|host:port" gives "abc".
            string deviceId = connectString.Substring(connectString.IndexOf("##") + 2).Split('|')[0];
            IPEndPoint endPoint;
            lock (devices)
            {
                // Only ids already heard through onDevice are known. An unknown id sends nothing,
                // raises no callback and returns false.
                if (!devices.TryGetValue(deviceId, out endPoint))
                {
                    return false;
                }
            }
            byte[] data = Encoding.UTF8.GetBytes(connectString);
            // The reply goes to the endpoint the phone's announcement came from.
            udp.Send(data, data.Length, endPoint);
            LoggerUtils.Info("connect string sent to " + endPoint + ": " + connectString);
            foreach (DiscoverCallBack callBack in callBacks)
            {
                callBack.newConnection(names[deviceId]);
            }
            return true;
        }

        private void receiveLoop()
        {
            try
            {
                while (true)
                {
                    // Receive fills in the sender, and that endpoint is what onDevice stores for
                    // the device.
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    string text = Encoding.UTF8.GetString(udp.Receive(ref from));
                    // Text without the prefix or a '|' is skipped. The prefix holds no '|', so the
                    // split below always yields two parts.
                    if (!text.StartsWith(DEVICE) || !text.Contains("|"))
                    {
                        continue;
                    }
                    // Splitting into at most two parts keeps any further '|' inside the name; e.g.
                    // "[DEVICE]##id7|My|Phone" gives id "id7" and name "My|Phone".
                    string[] parts = text.Substring(DEVICE.Length).Split(new[] { '|' }, 2);
                    onDevice(parts[0], parts[1], from);
                }
            }
            catch (Exception e)
            {
                // Closing the socket in stop makes Receive throw. That exception ends the loop
                // here and is logged as info.
                LoggerUtils.Info("discover stopped:" + e.Message);
            }
        }

        private void onDevice(string deviceId, string name, IPEndPoint from)
        {
            string oldName;
            lock (devices)
            {
                devices[deviceId] = from;
                names.TryGetValue(deviceId, out oldName);
                names[deviceId] = name;
            }
            foreach (DiscoverCallBack callBack in callBacks)
            {
                // The first sight of an id raises newAccessPoint, and a new name for a known id
                // raises nameChanged. An unchanged repeat, which comes after every search round,
                // raises nothing.
                if (oldName == null)
                {
                    callBack.newAccessPoint(name, deviceId);
                }
                else if (oldName != name)
                {
                    callBack.nameChanged();
                }
            }
        }
    }
}
