using System;
using OpenTK.Graphics.OpenGL;

namespace SmartCastStudio.velvilix.renderwindow
{
    /// <summary>
    /// OpenTK 的 BufferObject 实现 (顶点 / 索引缓冲)
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class BufferObject<T> : IDisposable
        where T : unmanaged
    {
        private int _handle;
        private BufferTarget _bufferTarget;

        public unsafe BufferObject(T[] data, BufferTarget bufferTarget)
        {
            _bufferTarget = bufferTarget;
            _handle = GL.GenBuffer();
            Bind();
            // The data never changes after upload, so StaticDraw.
            fixed (T* d = data)
            {
                GL.BufferData(bufferTarget, data.Length * sizeof(T), (IntPtr)d, BufferUsageHint.StaticDraw);
            }
        }

        //绑定缓冲
        public void Bind()
        {
            GL.BindBuffer(_bufferTarget, _handle);
        }

        public void Dispose()
        {
            // A handle of 0 means no buffer is held.
            if (_handle == 0)
                return;

            GL.DeleteBuffer(_handle);
            _handle = 0;
        }
    }
}
