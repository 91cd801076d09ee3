/*
 * Wraps one OpenGL 2D texture that holds single-channel 8-bit pixels, with linear filtering and
 * edge clamping. The constructor allocates storage of the given size without pixel data and leaves
 * Texture2D unbound. updateTexture later uploads pixels into that storage, and Active binds the
 * texture to a texture unit for drawing. Every call, including Dispose, needs a current OpenGL
 * context.
 */
using System;
using OpenTK.Graphics.OpenGL;

namespace SmartCastStudio.velvilix.renderwindow
{
    /// <summary>
    /// OpenTK 的 Texture 实现
    /// </summary>
    public class Texture : IDisposable
    {
        // 纹理句柄
        private int Handle
        {
            set;
            get;
        } = -1;

        /// <summary>
        /// Texture 构造函数
        /// </summary>
        /// <param name="width">宽度</param>
        /// <param name="height">高度</param>
        /// <param name="frame">视频帧数据</param>
        public unsafe Texture(int width, int height, FFmpeg.AutoGen.AVFrame* frame)
        {
            Handle = GL.GenTexture();
            
            Bind();
            SetParameters();

            // A null data pointer only reserves width x height bytes. The contents are undefined
            // until updateTexture fills them.
            GL.TexImage2D(TextureTarget.Texture2D, 0, PixelInternalFormat.Luminance,
                width, height, 0, PixelFormat.Luminance, PixelType.UnsignedByte,
                IntPtr.Zero);

            // 恢复绑定的Texture对象
            GL.BindTexture(TextureTarget.Texture2D, 0);

        }

        public unsafe void updateTexture(GL gl, byte* data, int width, int height, int stride)
        {
            Bind();
            // Row length is counted in pixels; with one byte per pixel this equals the stride in
            // bytes, so padding at the end of each row is skipped. Example: width 1920 with stride
            // 2048 copies 1920 bytes from each 2048-byte row. The setting stays in effect for
            // later uploads, and width and height must not exceed the size given to the
            // constructor.
            GL.PixelStore(PixelStoreParameter.UnpackRowLength, stride);
           GL.TexSubImage2D(TextureTarget.Texture2D, 0, 0, 0, width, height,
               PixelFormat.Luminance, PixelType.UnsignedByte, (IntPtr)data);

        }

        /// <summary>
        /// Texture Some Parameters Set
        /// </summary>
        private void SetParameters()
        {
            // Setup wrap
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureWrapS, (int)TextureWrapMode.ClampToEdge);
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureWrapT, (int)TextureWrapMode.ClampToEdge);
            // Setup Filter
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMagFilter, (int)TextureMagFilter.Linear);
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMinFilter, (int)TextureMinFilter.Linear);

        }

        /// <summary>
        /// Bind The Texture
        /// </summary>
        public void Bind()
        {
            GL.BindTexture(TextureTarget.Texture2D, Handle);
        }


        /* Active The Texture And Binding */
        public void Active(TextureUnit textureSlot = TextureUnit.Texture0)
        {
            // The unit is selected before binding, so the texture lands on the unit the shader
            // samples from rather than on whichever unit was active before.
            GL.ActiveTexture(textureSlot);
            GL.BindTexture(TextureTarget.Texture2D, Handle);
        }

        /// <summary>
        /// 清理掉 Texture 对象
        /// </summary>
        public void Dispose()
        {

            if (Handle == -1)
                return;

            GL.DeleteTexture(Handle);
        }

    }
}
