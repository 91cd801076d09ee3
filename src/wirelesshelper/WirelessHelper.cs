/*
 * Accepts TCP connections on every local address at the port stored as wirelessPort (40011 when
 * unset), and passes each accepted client to the callback given at construction. start opens the
 * listener and runs the accept loop on a background thread. stop closes the listener; the blocked
 * accept then throws, which ends the loop through its catch.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using SmartCastStudio.velvilix.commonutil;

namespace SmartCastStudio.velvilix.wirelesshelper
{
    /// <summary>
    /// Listens on the wirelessPort setting for phones that read the QR code or got a connect
    /// string, and hands each accepted connection on.
    /// </summary>
    public class WirelessHelper
    {
        private readonly Action<TcpClient> onAccept;
        private TcpListener listener;

        public WirelessHelper(Action<TcpClient> onAccept)
        {
            this.onAccept = onAccept;
        }

        public void start()
        {
            listener = new TcpListener(IPAddress.Any, SettingConfig.get("wirelessPort", 40011));
            listener.Start();
            new Thread(acceptLoop) { IsBackground = true, Name = "WirelessHelper" }.Start();
        }

        public void stop()
        {
            listener?.Stop();
        }

        private void acceptLoop()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    LoggerUtils.Info("wireless phone connected from " + client.Client.RemoteEndPoint);
                    // The callback runs on the accept thread, so the next phone is not accepted
                    // until it returns.
                    onAccept(client);
                }
            }
            catch (Exception e)
            {
                LoggerUtils.Info("wireless listener stopped:" + e.Message);
            }
        }
    }
}
