/*
 * Creates and owns one OpenGL vertex array object that records a vertex buffer, an index buffer
 * and the attribute layouts set through VertexAttributePointer. The vertex array stays bound after
 * construction, so attribute setup is meant to follow while it and the vertex buffer are still
 * bound.
 */
using System;
using OpenTK.Graphics.OpenGL;

namespace SmartCastStudio.velvilix.renderwindow
{
    /// <summary>
    /// OpenTK 的 VertexArrayObject 实现
    /// </summary>
    /// <typeparam name="TVertexType"></typeparam>
    /// <typeparam name="TIndexType"></typeparam>
    public class VertexArrayObject<TVertexType, TIndexType> : IDisposable
        where TVertexType : unmanaged
        where TIndexType : unmanaged
    {
        private uint _handle;

        public VertexArrayObject(BufferObject<TVertexType> vbo,
            BufferObject<TIndexType> ebo)
        {
            uint[] handleArray = new uint[1];
            GL.GenVertexArrays(1, handleArray);
            _handle = handleArray[0];
            Bind();
            vbo.Bind();
            ebo.Bind();
        }

        /// <summary>
        /// DESC: Use GL.VertexAttribPointer now replace
        /// </summary>
        /// <param name="index"></param>
        /// <param name="count"></param>
        /// <param name="type"></param>
        /// <param name="vertexSize"></param>
        /// <param name="offSet"></param>
        public unsafe void VertexAttributePointer(int index, int count,
            VertexAttribPointerType type, uint vertexSize, int offSet)
        {
            // Stride and offset are counted in TVertexType elements and converted to bytes.
            // Example: float vertices with vertexSize 5 and offSet 3 give a 20-byte stride and a
            // 12-byte offset.
            GL.VertexAttribPointer(index, count, type, false,
                (int)vertexSize * sizeof(TVertexType),
                (IntPtr)(offSet * sizeof(TVertexType)));
            GL.EnableVertexAttribArray(index);
        }

        //绑定缓冲
        public void Bind()
        {
            GL.BindVertexArray(_handle);
        }

        public void Dispose()
        {
            // OpenGL never hands out zero as a generated name, so a zero handle means no object
            // was created and there is nothing to delete.
            if (_handle == 0)
                return;

            uint[] handleArray = new uint[] { _handle };
            GL.DeleteVertexArrays(1, handleArray);
        }
    }
}
