/*
 * Wraps one accepted TcpClient. start launches a background reader that decodes framed messages
 * and dispatches them to the Listener. send frames JSON under a write lock and can be called from
 * any thread. End of stream or a read error closes the socket and calls onClosed from the reader
 * thread. A failed send closes the socket, which in turn ends the reader.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using SmartCastStudio.velvilix.commonutil;

namespace SmartCastStudio.velvilix.devicemanager
{
    /// <summary>
    /// One phone's TCP stream. Each message is one kind byte ('J' JSON, 'V' H.264 data), a 4-byte
    /// big-endian length and the payload. A reader thread hands each message to the Listener.
    /// </summary>
    public class PhoneConnection
    {
        public interface Listener
        {
            void onMessage(PhoneConnection connection, JsonObject message);
            void onVideo(byte[] data, int length);
            void onClosed(PhoneConnection connection);
        }

        public const byte KIND_JSON = (byte)'J';
        public const byte KIND_VIDEO = (byte)'V';

        private readonly TcpClient client;
        private readonly NetworkStream stream;
        private readonly Listener listener;
        private readonly object writeLock = new object();

        public bool isWireless { get; private set; }

        public PhoneConnection(TcpClient client, bool wireless, Listener listener)
        {
            this.client = client;
            // NoDelay sends small control frames at once instead of holding them for batching.
            this.client.NoDelay = true;
            this.stream = client.GetStream();
            this.isWireless = wireless;
            this.listener = listener;
        }

        public void start()
        {
            new Thread(readLoop) { IsBackground = true, Name = "PhoneConnection" }.Start();
        }

        public void send(JsonObject message)
        {
            byte[] payload = Encoding.UTF8.GetBytes(message.ToJsonString());
            // The length is written big-endian in four bytes; e.g. a 300-byte payload gives the
            // head 'J', 0, 0, 1, 44.
            byte[] head = { KIND_JSON, (byte)(payload.Length >> 24), (byte)(payload.Length >> 16), (byte)(payload.Length >> 8), (byte)payload.Length };
            try
            {
                // Head and payload are written under one lock, so frames sent from different
                // threads never interleave.
                lock (writeLock)
                {
                    stream.Write(head, 0, head.Length);
                    stream.Write(payload, 0, payload.Length);
                }
            }
            catch (Exception e)
            {
                LoggerUtils.Error("send error:" + e.Message);
                // Closing here makes the reader's blocked Read fail, so the Listener learns of the
                // loss through onClosed.
                close();
            }
        }

        public void close()
        {
            client.Close();
        }

        private void readLoop()
        {
            byte[] head = new byte[5];
            // The buffer starts at 64 KiB and grows to the largest frame seen; it is never shrunk.
            byte[] payload = new byte[64 * 1024];
            try
            {
                while (readFully(head, 5))
                {
                    // Rebuilds the big-endian length; e.g. the bytes 0, 0, 1, 44 give 300.
                    int length = (head[1] << 24) | (head[2] << 16) | (head[3] << 8) | head[4];
                    if (length > payload.Length)
                    {
                        payload = new byte[length];
                    }
                    // A stream that ends partway through a payload ends the loop the same way as a
                    // clean close.
                    if (!readFully(payload, length))
                    {
                        break;
                    }
                    // Frames with an unknown kind byte are read in full and dropped, which keeps
                    // the stream aligned on frame boundaries.
                    if (head[0] == KIND_VIDEO)
                    {
                        // The same buffer is reused for the next frame, so onVideo must copy
                        // anything it keeps.
                        listener.onVideo(payload, length);
                    }
                    else if (head[0] == KIND_JSON)
                    {
                        listener.onMessage(this, (JsonObject)JsonNode.Parse(Encoding.UTF8.GetString(payload, 0, length)));
                    }
                }
            }
            catch (Exception e)
            {
                LoggerUtils.Error("phone connection closed:" + e.Message);
            }
            // This is reached both on end of stream and after an error, so onClosed runs once for
            // each reader.
            client.Close();
            listener.onClosed(this);
        }

        private bool readFully(byte[] buffer, int length)
        {
            int offset = 0;
            while (offset < length)
            {
                // Read can return fewer bytes than asked, hence the loop. A return of 0 means the
                // peer closed.
                int read = stream.Read(buffer, offset, length - offset);
                if (read <= 0)
                {
                    return false;
                }
                offset += read;
            }
            return true;
        }
    }
}
