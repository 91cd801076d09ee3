using System;
using System.IO;
using SmartCastStudio.velvilix.commonutil;

namespace SmartCastStudio.velvilix.renderwindow
{
    /// <summary>
    /// 录制视频: writes the phone's H.264 Annex-B stream as-is to a raw .h264 file. The file starts
    /// with the latest SPS and PPS at the first IDR frame after start, so it decodes on its own.
    /// </summary>
    public class VideoRecorder
    {
        private const int NAL_SPS = 7;
        private const int NAL_PPS = 8;
        private const int NAL_IDR = 5;
        private static readonly byte[] START_CODE = { 0, 0, 0, 1 };

        private readonly object recordLock = new object();
        private FileStream fileStream;
        // True once the file has begun with SPS, PPS and an IDR frame
        private bool started = false;
        private byte[] sps;
        private byte[] pps;

        // The NAL unit being collected (without start code) and the start-code scanner state
        private byte[] nal = new byte[64 * 1024];
        private int nalLength = 0;
        private bool inNal = false;
        private int zeroCount = 0;

        public bool isRecording
        {
            get
            {
                lock (recordLock)
                {
                    return fileStream != null;
                }
            }
        }

        public void start(string path)
        {
            lock (recordLock)
            {
                if (fileStream != null)
                    return;
                fileStream = new FileStream(path, FileMode.Create, FileAccess.Write);
                started = false;
                LoggerUtils.Info("VideoRecorder start: " + path);
            }
        }

        public void stop()
        {
            lock (recordLock)
            {
                if (fileStream == null)
                    return;
                fileStream.Dispose();
                fileStream = null;
                started = false;
                LoggerUtils.Info("VideoRecorder stop");
            }
        }

        /// <summary>
        /// Takes the same chunks as the decoder; a NAL unit is handled once the next start code arrives.
        /// </summary>
        public void write(byte[] data, int offset, int length)
        {
            lock (recordLock)
            {
                int end = offset + length;
                for (int i = offset; i < end; i++)
                {
                    byte b = data[i];
                    if (b == 1 && zeroCount >= 2)
                    {
                        // Start code: the zeros before it are not part of the previous NAL unit
                        if (inNal)
                        {
                            nalLength = Math.Max(0, nalLength - zeroCount);
                            if (nalLength > 0)
                                onNal(nal, nalLength);
                        }
                        inNal = true;
                        nalLength = 0;
                        zeroCount = 0;
                        continue;
                    }

                    zeroCount = b == 0 ? zeroCount + 1 : 0;
                    if (inNal)
                    {
                        if (nalLength == nal.Length)
                            Array.Resize(ref nal, nal.Length * 2);
                        nal[nalLength++] = b;
                    }
                }
            }
        }

        private void onNal(byte[] data, int length)
        {
            int type = data[0] & 0x1f;
            if (type == NAL_SPS)
                sps = copyOf(data, length);
            else if (type == NAL_PPS)
                pps = copyOf(data, length);

            if (fileStream == null)
                return;

            if (!started)
            {
                // Begin at the first slice of an IDR frame (first_mb_in_slice == 0 codes as a 1 bit)
                if (type != NAL_IDR || length < 2 || (data[1] & 0x80) == 0 || sps == null || pps == null)
                    return;
                writeNal(sps, sps.Length);
                writeNal(pps, pps.Length);
                started = true;
            }
            writeNal(data, length);
        }

        private void writeNal(byte[] data, int length)
        {
            try
            {
                fileStream.Write(START_CODE, 0, START_CODE.Length);
                fileStream.Write(data, 0, length);
            }
            catch (IOException e)
            {
                LoggerUtils.Error("VideoRecorder write: " + e.Message);
                fileStream.Dispose();
                fileStream = null;
            }
        }

        private static byte[] copyOf(byte[] data, int length)
        {
            byte[] copy = new byte[length];
            Array.Copy(data, copy, length);
            return copy;
        }
    }
}
