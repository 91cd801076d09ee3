/*
 * Ties two connection sources, the wireless listener and the USB watcher, to a single
 * PhoneConnection. Both route an accepted TcpClient into accept, which keeps at most one live
 * connection under connectionLock and gives it to RevertControll for outgoing commands. As the
 * connection's Listener, the class turns incoming JSON into SettingConfig updates and
 * DeviceCallBack events and passes video straight through. On close it clears the connection and
 * the stored phone state, so the next phone can be accepted. start and stop drive the wireless
 * listener, the USB watcher and the shared discoverer together.
 */
using System.Net.Sockets;
using System.Text.Json.Nodes;
using SmartCastStudio.velvilix.commonutil;
using SmartCastStudio.velvilix.connection.discoversocket;
using SmartCastStudio.velvilix.devicemanager.Device;
using SmartCastStudio.velvilix.devicemanager.revertcontroll;
using SmartCastStudio.velvilix.wirelesshelper;

namespace SmartCastStudio.velvilix.devicemanager
{
    /// <summary>
    /// Keeps the one phone connection: takes it from the wireless listener or from adb, keeps
    /// SettingConfig's phone-reported state, and tells the DeviceCallBack what the phone reports.
    /// Callbacks run on network threads.
    /// </summary>
    public class DeviceManager : PhoneConnection.Listener
    {
        /// <summary>
        /// Events arrive on the connection's reader thread or the USB watcher's timer thread.
        /// </summary>
        public interface DeviceCallBack
        {
            void onConnected(bool wireless);
            void onDisconnected();
            void onUsbStateChange(string serial);
            void onPackageChanged(DevicePackageInfo packageInfo);
            void onWarning(Utils.WarningType warningType);
            void onScreenChanged(bool off);
            void onVideo(byte[] data, int length);
        }

        public RevertControll revertControll { get; } = new RevertControll();

        private readonly DeviceCallBack callBack;
        private readonly WirelessHelper wirelessHelper;
        private readonly UsbDeviceWatcher usbDeviceWatcher;
        private readonly object connectionLock = new object();
        private PhoneConnection connection;

        public DeviceManager(DeviceCallBack callBack)
        {
            this.callBack = callBack;
            // Each source fixes the wireless flag here, and that flag later becomes the argument
            // to onConnected.
            wirelessHelper = new WirelessHelper(client => accept(client, true));
            // The watcher gets isConnected so that it skips its adb work while a phone is
            // attached.
            usbDeviceWatcher = new UsbDeviceWatcher(isConnected, callBack.onUsbStateChange, client => accept(client, false));
        }

        public void start()
        {
            wirelessHelper.start();
            usbDeviceWatcher.start();
            DeviceDiscover.instance.start();
        }

        public void stop()
        {
            wirelessHelper.stop();
            usbDeviceWatcher.stop();
            DeviceDiscover.instance.stop();
            // Closing the connection ends its reader, and the reader then calls onClosed, which
            // clears state and raises onDisconnected.
            disconnect();
        }

        /// <summary>
        /// Connects the USB phone that adb lists, even with auto-connect off.
        /// </summary>
        public void connectUsb()
        {
            // Only a flag is set here. The watcher's next poll does the connecting and clears the
            // flag.
            usbDeviceWatcher.connectRequested = true;
        }

        public bool isConnected()
        {
            return connection != null;
        }

        public void disconnect()
        {
            // Does nothing without a connection. The cleanup happens later in onClosed on the
            // reader thread.
            connection?.close();
        }

        private void accept(TcpClient client, bool wireless)
        {
            lock (connectionLock)
            {
                // A second phone is refused and its socket closed. The first connection stays
                // until onClosed clears the field.
                if (connection != null)
                {
                    LoggerUtils.Info("a phone is already connected, refusing another");
                    client.Close();
                    return;
                }
                connection = new PhoneConnection(client, wireless, this);
                revertControll.connection = connection;
            }
            // The reader starts only after connection and revertControll are set, so a message or
            // close that arrives at once finds them in place.
            connection.start();
        }

        public void onMessage(PhoneConnection phoneConnection, JsonObject message)
        {
            LoggerUtils.Debug("phone message:" + message.ToJsonString());
            // Unknown types match no case; they are only logged above.
            switch ((string)message["type"])
            {
                case "info":
                    // The phone counts as connected when its info message arrives, and onConnected
                    // fires here rather than in accept.
                    SettingConfig.setPhoneInfo(message);
                    callBack.onConnected(phoneConnection.isWireless);
                    break;
                case "package":
                    // A missing isGame is read as false. The callback then gets the values read
                    // back from SettingConfig.
                    SettingConfig.setCurrentPackage((string)message["packageName"], (bool?)message["isGame"] ?? false);
                    callBack.onPackageChanged(new DevicePackageInfo(SettingConfig.getCurrentPackageName(), SettingConfig.getIsGame()));
                    break;
                case "warning":
                    // Any warning text other than "wired" is treated as the wireless warning.
                    callBack.onWarning((string)message["warning"] == "wired" ? Utils.WarningType.TYPE_WIRED_WARNING : Utils.WarningType.TYPE_WIRELESS_WARNING);
                    break;
                case "screen":
                    // off must be present and boolean. Otherwise the cast throws, which ends the
                    // reader loop and closes the connection.
                    SettingConfig.setScreenDimOff((bool)message["off"]);
                    callBack.onScreenChanged((bool)message["off"]);
                    break;
            }
        }

        public void onVideo(byte[] data, int length)
        {
            callBack.onVideo(data, length);
        }

        public void onClosed(PhoneConnection phoneConnection)
        {
            lock (connectionLock)
            {
                // Clearing the field lets the USB watcher poll again and lets the next accept
                // succeed.
                connection = null;
                revertControll.connection = null;
            }
            // An empty info object and an empty package reset the phone-reported state before the
            // callback is told.
            SettingConfig.setPhoneInfo(new JsonObject());
            SettingConfig.setCurrentPackage("", false);
            LoggerUtils.Info("phone disconnected");
            callBack.onDisconnected();
        }
    }
}
