/*
 * Turns a raw H.264 Annex-B byte stream into decoded frames and hands each one to a callback. The
 * constructor loads the FFmpeg libraries once per process through initFFmpeg, then sets up a
 * parser, a decoder context, and one packet and one frame that are reused throughout. decode cuts
 * each incoming chunk into whole packets with the parser and passes them to decodePacket, which
 * sends each packet to the decoder and drains every ready frame into the callback. decode and
 * Dispose share one lock, so a chunk is never parsed while the native objects are being freed, and
 * a decode after Dispose does nothing.
 */
using System;
using FFmpeg.AutoGen;
using SmartCastStudio.velvilix.commonutil;

namespace SmartCastStudio.velvilix.renderwindow
{
    /// <summary>
    /// H.264 (Annex-B) 解码器, 基于 FFmpeg.AutoGen
    /// </summary>
    public unsafe class VideoDecoder : IDisposable
    {
        /// <summary>
        /// Called on the decoding thread for each decoded frame; the frame is valid only during the call.
        /// </summary>
        public unsafe delegate void FrameCallBack(AVFrame* frame);

        /// <summary>
        /// Guards the one-time library setup, which is shared by every decoder in the process and
        /// by VideoRender.start, which calls initFFmpeg too.
        /// </summary>
        private static readonly object initLock = new object();
        private static bool initialized = false;

        private readonly object decodeLock = new object();
        private AVCodecParserContext* parser;
        private AVCodecContext* codecContext;
        private AVPacket* packet;
        private AVFrame* frame;
        private FrameCallBack frameCallBack;

        /// <summary>
        /// Loads the system FFmpeg libraries (Debian 12: FFmpeg 5.1) once per process.
        /// </summary>
        public static void initFFmpeg()
        {
            lock (initLock)
            {
                if (initialized)
                    return;

                // An empty root path means the libraries are looked up by file name alone, with no
                // directory in front.
                ffmpeg.RootPath = "";
                // Each entry tells the loader which version of that library's shared file to open.
                ffmpeg.LibraryVersionMap["avcodec"] = 59;
                ffmpeg.LibraryVersionMap["avformat"] = 59;
                ffmpeg.LibraryVersionMap["avutil"] = 57;
                ffmpeg.LibraryVersionMap["swscale"] = 6;
                ffmpeg.LibraryVersionMap["swresample"] = 4;
                ffmpeg.LibraryVersionMap["avdevice"] = 59;
                ffmpeg.LibraryVersionMap["avfilter"] = 8;
                ffmpeg.LibraryVersionMap["postproc"] = 56;
                // initialized is set only after this returns, so if binding throws, a later call
                // tries the whole setup again.
                DynamicallyLoadedBindings.Initialize();
                initialized = true;
                LoggerUtils.Info("FFmpeg loaded, avcodec version " + ffmpeg.avcodec_version());
            }
        }

        public VideoDecoder(FrameCallBack callBack)
        {
            initFFmpeg();
            frameCallBack = callBack;

            AVCodec* codec = ffmpeg.avcodec_find_decoder(AVCodecID.AV_CODEC_ID_H264);
            if (codec == null)
                throw new InvalidOperationException("H.264 decoder not found");

            // The parser finds packet boundaries in the byte stream and is given the codec context
            // on each call in decode.
            parser = ffmpeg.av_parser_init((int)AVCodecID.AV_CODEC_ID_H264);
            codecContext = ffmpeg.avcodec_alloc_context3(codec);
            // Set through AVOptions, not struct fields: FFmpeg 5.1's AVCodecContext layout differs
            // from the 7.1 bindings.
            ffmpeg.av_opt_set(codecContext, "flags", "+low_delay", 0);
            // A negative return is an FFmpeg error code, carried in the exception message.
            int ret = ffmpeg.avcodec_open2(codecContext, codec, null);
            if (ret < 0)
                throw new InvalidOperationException("avcodec_open2 failed: " + ret);

            // These two are reused for every packet and every decoded picture until Dispose frees
            // them.
            packet = ffmpeg.av_packet_alloc();
            frame = ffmpeg.av_frame_alloc();
        }

        /// <summary>
        /// Feeds a chunk of the Annex-B stream; chunk boundaries may fall anywhere.
        /// </summary>
        public void decode(byte[] data, int offset, int length)
        {
            lock (decodeLock)
            {
                // Dispose sets parser to null, so a chunk that arrives after Dispose is dropped.
                if (parser == null)
                    return;

                fixed (byte* buf = data)
                {
                    // p walks forward from offset until all length bytes have been handed to the
                    // parser.
                    byte* p = buf + offset;
                    while (length > 0)
                    {
                        byte* outData = null;
                        int outSize = 0;
                        // Each call consumes some bytes and may emit one complete packet. If the
                        // chunk ends partway through a packet, the parser keeps the tail and
                        // outSize stays 0 until later bytes complete it. Example: a 1000-byte
                        // chunk may be used as 600 and then 400 bytes, with a packet emitted on
                        // either call or on neither. Timestamps are left unset.
                        int used = ffmpeg.av_parser_parse2(parser, codecContext, &outData, &outSize,
                            p, length, ffmpeg.AV_NOPTS_VALUE, ffmpeg.AV_NOPTS_VALUE, 0);
                        if (used < 0)
                        {
                            // On a parse error the rest of this chunk is dropped; the next decode
                            // call starts fresh.
                            LoggerUtils.Error("av_parser_parse2 failed: " + used);
                            return;
                        }
                        p += used;
                        length -= used;

                        // The packet is decoded before the loop calls the parser again.
                        if (outSize > 0)
                            decodePacket(outData, outSize);
                    }
                }
            }
        }

        private void decodePacket(byte* data, int size)
        {
            // The packet borrows the parser's buffer without owning it; data and size are cleared
            // after sending so that it keeps no pointer into that buffer.
            packet->data = data;
            packet->size = size;
            int ret = ffmpeg.avcodec_send_packet(codecContext, packet);
            packet->data = null;
            packet->size = 0;
            if (ret < 0)
            {
                // Happens for frames before the first key frame; the next one recovers.
                LoggerUtils.Debug("avcodec_send_packet failed: " + ret);
                return;
            }

            // One packet can yield zero, one or more frames; the loop stops at the first nonzero
            // return, such as when the decoder needs more input.
            while (ffmpeg.avcodec_receive_frame(codecContext, frame) == 0)
            {
                try
                {
                    frameCallBack?.Invoke(frame);
                }
                finally
                {
                    // This runs even if the callback throws, so the frame is empty before the next
                    // receive. A callback that keeps the picture must take its own reference.
                    ffmpeg.av_frame_unref(frame);
                }
            }
        }

        public void Dispose()
        {
            lock (decodeLock)
            {
                // A second Dispose finds parser null and returns.
                if (parser == null)
                    return;

                ffmpeg.av_parser_close(parser);
                parser = null;

                // The free functions take the address of a pointer, so local copies are used and
                // the fields are then cleared separately.
                AVCodecContext* context = codecContext;
                ffmpeg.avcodec_free_context(&context);
                codecContext = null;

                AVPacket* pkt = packet;
                ffmpeg.av_packet_free(&pkt);
                packet = null;

                AVFrame* frm = frame;
                ffmpeg.av_frame_free(&frm);
                frame = null;
            }
        }
    }
}
