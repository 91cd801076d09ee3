/*
 * Draws decoded YUV420P frames in an OpenTK window that runs its own loop on a dedicated thread,
 * and turns mouse and keyboard input on that window into TouchEvent and KeyEvent. The decoder
 * thread calls pushFrame, which keeps a reference to only the newest frame under frameLock and
 * wakes the loop. renderLoop moves that frame into drawFrame, uploads its three planes into
 * textures and draws them through a shader that converts them to RGB. start must come before
 * pushFrame, since frames are dropped while no frame has been allocated. stop ends the loop, which
 * then frees both frames on the render thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using FFmpeg.AutoGen;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using OpenTK.Input;
using SmartCastStudio.velvilix.commonutil;
using SmartCastStudio.velvilix.devicemanager.revertcontroll;
using SmartCastStudio.velvilix.other;

namespace SmartCastStudio.velvilix.renderwindow
{
    /// <summary>
    /// 视频渲染窗口: an OpenTK GameWindow on its own thread that draws the newest YUV420P frame.
    /// The main window finds it by Title and embeds it.
    /// </summary>
    public class VideoRender
    {
        /// <summary>
        /// Also the GameWindow's caption set in renderLoop, so the two stay the same string.
        /// </summary>
        public const string Title = "SmartCastStudioRender";

        /// <summary>
        /// action RevertControll.ACTION_DOWN, ACTION_UP or ACTION_MOVE (left button held); x, y are 0..1 fractions of the drawn video.
        /// Raised on the render thread.
        /// </summary>
        public event Action<int, float, float> TouchEvent;

        /// <summary>
        /// Key with Shift / Control / Alt modifiers; true = down. Raised on the render thread.
        /// </summary>
        public event Action<System.Windows.Forms.KeyEventArgs, bool> KeyEvent;

        /// <summary>
        /// Size of the last pushed frame.
        /// </summary>
        public Size VideoSize { get; private set; }

        /// <summary>
        /// The vertex shader passes each quad corner's position through and hands its texture
        /// coordinate on; locations 0 and 1 match the attribute setup in initGL.
        /// </summary>
        private const string VERTEX_SHADER = @"#version 330
layout(location = 0) in vec2 aPosition;
layout(location = 1) in vec2 aTexCoord;
out vec2 vTexCoord;
void main()
{
    vTexCoord = aTexCoord;
    gl_Position = vec4(aPosition, 0.0, 1.0);
}";

        // BT.601 limited range YUV to RGB
        private const string FRAGMENT_SHADER = @"#version 330
in vec2 vTexCoord;
uniform sampler2D texY;
uniform sampler2D texU;
uniform sampler2D texV;
out vec4 fragColor;
void main()
{
    float y = 1.164384 * (texture(texY, vTexCoord).r - 0.062745);
    float u = texture(texU, vTexCoord).r - 0.5;
    float v = texture(texV, vTexCoord).r - 0.5;
    fragColor = vec4(y + 1.596027 * v, y - 0.391762 * u - 0.812968 * v, y + 2.017232 * u, 1.0);
}";

        // x, y, u, v: the top of the texture (first row) at the top of the window
        private static readonly float[] VERTICES =
        {
            -1f,  1f, 0f, 0f,
             1f,  1f, 1f, 0f,
             1f, -1f, 1f, 1f,
            -1f, -1f, 0f, 1f,
        };
        /// <summary>
        /// Two triangles, 0-1-2 and 0-2-3, over the four corners of VERTICES cover the whole
        /// viewport.
        /// </summary>
        private static readonly uint[] INDICES = { 0, 1, 2, 0, 2, 3 };

        // Redraw the last frame at least this often (the window may have been unmapped and mapped)
        private const int REDRAW_INTERVAL_MS = 250;

        /// <summary>
        /// May be null; every use goes through ?.
        /// </summary>
        private FPSCounter fpsCounter;
        private Thread renderThread;
        /// <summary>
        /// stop writes this on the caller's thread while renderLoop reads it on the render thread.
        /// </summary>
        private volatile bool running = false;
        /// <summary>
        /// Auto-reset: a Set with no waiter is kept until the next WaitOne, so a frame pushed while
        /// drawing is under way still wakes the loop at once.
        /// </summary>
        private AutoResetEvent frameEvent = new AutoResetEvent(false);

        // pendingFrame holds the newest decoded frame under frameLock; drawFrame is used by the render thread
        private readonly object frameLock = new object();
        /// <summary>
        /// Allocated in start and freed in renderLoop's finally; while it is null, pushFrame drops
        /// every frame.
        /// </summary>
        private unsafe AVFrame* pendingFrame;
        private unsafe AVFrame* drawFrame;
        /// <summary>
        /// True while pendingFrame holds a frame not yet moved into drawFrame.
        /// </summary>
        private bool hasPending = false;

        // Render thread only
        private GameWindow window;
        /// <summary>
        /// The Y, U and V planes in that order, bound to texture units 0, 1 and 2 in draw.
        /// </summary>
        private Texture[] textures;
        private int textureWidth;
        private int textureHeight;
        private BufferObject<float> vbo;
        private BufferObject<uint> ebo;
        private VertexArrayObject<float, uint> vao;
        private int program;
        /// <summary>
        /// Set by a window resize and by initGL, so the next renderFrame draws even without a new
        /// frame.
        /// </summary>
        private bool needRedraw = false;
        /// <summary>
        /// Environment.TickCount at the last draw, compared against REDRAW_INTERVAL_MS.
        /// </summary>
        private int lastDrawTick;
        /// <summary>
        /// True only between a left press inside the video and its release, so moves and a release
        /// outside the picture still send touches.
        /// </summary>
        private bool leftButtonDown = false;
        // Embedded, the window never gets the X focus, and OpenTK then releases every key it holds
        // at the start of each ProcessEvents: those releases are dropped, and the modifiers are
        // taken from the keys that the X events hold down.
        private readonly HashSet<Key> openTKKeys = new HashSet<Key>();
        /// <summary>
        /// Keys whose release is to be ignored during the current ProcessEvents; filled from
        /// openTKKeys just before it and emptied just after.
        /// </summary>
        private readonly HashSet<Key> unfocusedReleases = new HashSet<Key>();
        /// <summary>
        /// The keys this class treats as held; they give the modifier flags and are released on
        /// MouseLeave.
        /// </summary>
        private readonly HashSet<Key> keysDown = new HashSet<Key>();

        public VideoRender(FPSCounter fpsCounter)
        {
            this.fpsCounter = fpsCounter;
        }

        /// <summary>
        /// Returns at once if already started. FFmpeg is loaded first because av_frame_alloc comes
        /// from it, and the frames exist before the thread starts, so pushFrame can accept frames
        /// as soon as start returns.
        /// </summary>
        public unsafe void start()
        {
            if (renderThread != null)
                return;

            VideoDecoder.initFFmpeg();
            lock (frameLock)
            {
                pendingFrame = ffmpeg.av_frame_alloc();
                drawFrame = ffmpeg.av_frame_alloc();
                hasPending = false;
            }
            running = true;
            renderThread = new Thread(renderLoop);
            renderThread.Name = "VideoRender";
            renderThread.IsBackground = true;
            renderThread.Start();
        }

        /// <summary>
        /// Clearing running and setting frameEvent ends the loop within one pass. Join is skipped
        /// when stop is called on the render thread itself, such as from a TouchEvent or KeyEvent
        /// handler, where it would wait forever. renderThread is cleared so start can run again.
        /// </summary>
        public void stop()
        {
            if (renderThread == null)
                return;

            running = false;
            frameEvent.Set();
            if (Thread.CurrentThread != renderThread)
                renderThread.Join();
            renderThread = null;
        }

        /// <summary>
        /// Called on the decoder thread. Keeps only the newest frame; a frame replaced before it was
        /// drawn counts as skipped.
        /// </summary>
        public unsafe void pushFrame(AVFrame* frame)
        {
            // Set before the lock, so it takes the new size even when the frame is then dropped.
            VideoSize = new Size(frame->width, frame->height);
            lock (frameLock)
            {
                if (pendingFrame == null)
                    return;

                // An undrawn frame is released and counted as skipped before the new one takes its
                // place, so at most one frame is ever pending.
                if (hasPending)
                {
                    ffmpeg.av_frame_unref(pendingFrame);
                    hasPending = false;
                    fpsCounter?.addSkippedFrame();
                }
                // av_frame_ref takes a new reference to the same buffers rather than copying
                // pixels, so the picture stays valid after the decoder unrefs its own frame. On
                // failure nothing is pending and the loop is not woken.
                if (ffmpeg.av_frame_ref(pendingFrame, frame) < 0)
                    return;
                hasPending = true;
            }
            // Set outside the lock; the render loop takes frameLock itself.
            frameEvent.Set();
        }

        private unsafe void renderLoop()
        {
            try
            {
                // The window, its GL context and all event handling live on this thread; the
                // handlers below run inside ProcessEvents.
                using (window = new GameWindow(360, 640, GraphicsMode.Default, Title))
                {
                    window.VSync = VSyncMode.Off;
                    window.Resize += (sender, e) => needRedraw = true;
                    window.KeyDown += (sender, e) => onKey(e.Key, true);
                    window.KeyUp += (sender, e) => onKey(e.Key, false);
                    // Keys released past the window's edge never reach it.
                    window.MouseLeave += (sender, e) => new List<Key>(keysDown).ForEach(key => onKey(key, false));
                    window.MouseDown += onMouseDown;
                    window.MouseUp += onMouseUp;
                    window.MouseMove += onMouseMove;
                    window.Visible = true;

                    initGL();
                    while (running && window.Exists)
                    {
                        // While unfocused, every key OpenTK holds is marked so that the releases
                        // it makes during this ProcessEvents are ignored in onKey.
                        if (!window.Focused)
                            unfocusedReleases.UnionWith(openTKKeys);
                        window.ProcessEvents();
                        unfocusedReleases.Clear();
                        // A stop or a window close during ProcessEvents skips the draw.
                        if (!running || !window.Exists)
                            break;
                        renderFrame();
                        // Wakes at once for a new frame; the timeout keeps input handling going.
                        frameEvent.WaitOne(10);
                    }
                    // GL objects are deleted only while the window and its context still exist.
                    if (window.Exists)
                        disposeGL();
                }
            }
            catch (Exception e)
            {
                LoggerUtils.Error("VideoRender: " + e);
            }
            finally
            {
                // Runs on every exit, errors included. It frees both frames under frameLock and
                // clears pendingFrame, so later pushFrame calls return at once; av_frame_free also
                // releases any reference a frame still holds.
                window = null;
                lock (frameLock)
                {
                    AVFrame* frame = pendingFrame;
                    ffmpeg.av_frame_free(&frame);
                    frame = drawFrame;
                    ffmpeg.av_frame_free(&frame);
                    pendingFrame = null;
                    drawFrame = null;
                    hasPending = false;
                }
            }
        }

        private void initGL()
        {
            LoggerUtils.Info("VideoRender GL " + GL.GetString(StringName.Version) + " " + GL.GetString(StringName.Renderer));

            // A compile or link failure is only logged, and the loop carries on with this program.
            program = GL.CreateProgram();
            int vertexShader = compileShader(ShaderType.VertexShader, VERTEX_SHADER);
            int fragmentShader = compileShader(ShaderType.FragmentShader, FRAGMENT_SHADER);
            GL.AttachShader(program, vertexShader);
            GL.AttachShader(program, fragmentShader);
            GL.LinkProgram(program);
            GL.GetProgram(program, GetProgramParameterName.LinkStatus, out int linked);
            if (linked == 0)
                LoggerUtils.Error("VideoRender link: " + GL.GetProgramInfoLog(program));
            // Once linked, the program keeps its code, so the shader objects can be detached and
            // deleted.
            GL.DetachShader(program, vertexShader);
            GL.DetachShader(program, fragmentShader);
            GL.DeleteShader(vertexShader);
            GL.DeleteShader(fragmentShader);

            GL.UseProgram(program);
            // Each sampler reads a fixed texture unit, texY 0, texU 1 and texV 2, the same units
            // draw activates.
            GL.Uniform1(GL.GetUniformLocation(program, "texY"), 0);
            GL.Uniform1(GL.GetUniformLocation(program, "texU"), 1);
            GL.Uniform1(GL.GetUniformLocation(program, "texV"), 2);

            vbo = new BufferObject<float>(VERTICES, BufferTarget.ArrayBuffer);
            ebo = new BufferObject<uint>(INDICES, BufferTarget.ElementArrayBuffer);
            vao = new VertexArrayObject<float, uint>(vbo, ebo);
            // Each vertex has four floats: attribute 0 takes the first two (position), and
            // attribute 1 takes the next two (texture coordinate).
            vao.VertexAttributePointer(0, 2, VertexAttribPointerType.Float, 4, 0);
            vao.VertexAttributePointer(1, 2, VertexAttribPointerType.Float, 4, 2);

            GL.ClearColor(0f, 0f, 0f, 1f);
            needRedraw = true;
        }

        /// <summary>
        /// Returns the shader even when compilation fails; the error is logged and the caller links
        /// it anyway.
        /// </summary>
        private static int compileShader(ShaderType type, string source)
        {
            int shader = GL.CreateShader(type);
            GL.ShaderSource(shader, source);
            GL.CompileShader(shader);
            GL.GetShader(shader, ShaderParameter.CompileStatus, out int compiled);
            if (compiled == 0)
                LoggerUtils.Error("VideoRender shader: " + GL.GetShaderInfoLog(shader));
            return shader;
        }

        private void disposeGL()
        {
            disposeTextures();
            vao?.Dispose();
            vbo?.Dispose();
            ebo?.Dispose();
            GL.DeleteProgram(program);
        }

        /// <summary>
        /// Also called when the frame size changes, before new textures are made.
        /// </summary>
        private void disposeTextures()
        {
            if (textures == null)
                return;
            foreach (Texture texture in textures)
                texture.Dispose();
            textures = null;
        }

        /// <summary>
        /// Moves a pending frame under the lock, then uploads and draws outside it, so pushFrame is
        /// not held up by GL work. Without a new frame it draws only when needRedraw is set or
        /// REDRAW_INTERVAL_MS has passed: after a draw at tick 1000, calls before tick 1250 return
        /// without drawing.
        /// </summary>
        private unsafe void renderFrame()
        {
            bool newFrame = false;
            lock (frameLock)
            {
                if (hasPending)
                {
                    // Hands the buffers over and leaves pendingFrame empty, ready for the next
                    // av_frame_ref; drawFrame is empty here because it is unreferenced after each
                    // upload.
                    ffmpeg.av_frame_move_ref(drawFrame, pendingFrame);
                    hasPending = false;
                    newFrame = true;
                }
            }

            if (newFrame)
            {
                uploadFrame(drawFrame);
                // Once uploaded, the textures hold the pixels, so the frame reference is released
                // right away.
                ffmpeg.av_frame_unref(drawFrame);
            }
            else if (!needRedraw && Environment.TickCount - lastDrawTick < REDRAW_INTERVAL_MS)
            {
                return;
            }

            draw();
            window.SwapBuffers();
            needRedraw = false;
            lastDrawTick = Environment.TickCount;
            // Only new frames count as rendered; redraws of the same picture do not.
            if (newFrame)
                fpsCounter?.addRenderedFrame();
        }

        /// <summary>
        /// Chroma planes are half size, rounded up: a 1080x2339 frame gives 540x1170 for U and V.
        /// Textures are created again only when the frame size changes.
        /// </summary>
        private unsafe void uploadFrame(AVFrame* frame)
        {
            int width = frame->width;
            int height = frame->height;
            int chromaWidth = (width + 1) / 2;
            int chromaHeight = (height + 1) / 2;

            if (textures == null || width != textureWidth || height != textureHeight)
            {
                disposeTextures();
                textures = new Texture[]
                {
                    new Texture(width, height, frame),
                    new Texture(chromaWidth, chromaHeight, frame),
                    new Texture(chromaWidth, chromaHeight, frame),
                };
                textureWidth = width;
                textureHeight = height;
            }

            // Rows are one byte per texel, so no row alignment
            GL.PixelStore(PixelStoreParameter.UnpackAlignment, 1);
            // Each plane's linesize is passed along, because a decoded row can be longer than the
            // picture's width.
            textures[0].updateTexture(null, frame->data[0u], width, height, frame->linesize[0u]);
            textures[1].updateTexture(null, frame->data[1u], chromaWidth, chromaHeight, frame->linesize[1u]);
            textures[2].updateTexture(null, frame->data[2u], chromaWidth, chromaHeight, frame->linesize[2u]);
            // Puts the unpack row length back to its default of 0 after all three planes are
            // uploaded.
            GL.PixelStore(PixelStoreParameter.UnpackRowLength, 0);
        }

        private void draw()
        {
            // The whole window is cleared to black first; the viewport is then narrowed to
            // videoRect, so the quad fills only the fitted area.
            Size client = window.ClientSize;
            GL.Viewport(0, 0, client.Width, client.Height);
            GL.Clear(ClearBufferMask.ColorBufferBit);
            if (textures == null)
                return;

            // GL counts y from the bottom
            Rectangle rect = videoRect();
            // Example: in a window 800 high, a rect spanning y 40..760 has Bottom 760, so the
            // viewport's lower edge sits at 800 - 760 = 40.
            GL.Viewport(rect.X, client.Height - rect.Bottom, rect.Width, rect.Height);
            GL.UseProgram(program);
            textures[0].Active(TextureUnit.Texture0);
            textures[1].Active(TextureUnit.Texture1);
            textures[2].Active(TextureUnit.Texture2);
            vao.Bind();
            GL.DrawElements(PrimitiveType.Triangles, INDICES.Length, DrawElementsType.UnsignedInt, 0);
        }

        /// <summary>
        /// The drawn video area in window coordinates (top-left origin): the video scaled to fit,
        /// keeping its aspect ratio, centred; the rest is black.
        /// </summary>
        private Rectangle videoRect()
        {
            // Empty before the first frame and while the window has no area. Example: a 1080x1920
            // video in a 360x800 window gives scale min(0.333, 0.417) = 0.333, a size of 360x640,
            // and a position of (0, 80).
            Size client = window.ClientSize;
            if (textures == null || client.Width <= 0 || client.Height <= 0)
                return Rectangle.Empty;

            float scale = Math.Min(client.Width / (float)textureWidth, client.Height / (float)textureHeight);
            int width = Math.Max(1, (int)Math.Round(textureWidth * scale));
            int height = Math.Max(1, (int)Math.Round(textureHeight * scale));
            return new Rectangle((client.Width - width) / 2, (client.Height - height) / 2, width, height);
        }

        private void onMouseDown(object sender, MouseButtonEventArgs e)
        {
            // A press beside the picture is no touch; a drag begun on it keeps its touch.
            if (e.Button != MouseButton.Left || !videoRect().Contains(e.X, e.Y))
                return;
            leftButtonDown = true;
            fireTouch(RevertControll.ACTION_DOWN, e.X, e.Y);
        }

        private void onMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Only a press that began inside the video is ended; the release point may be
            // anywhere, and fireTouch clamps it to the edge.
            if (e.Button != MouseButton.Left || !leftButtonDown)
                return;
            leftButtonDown = false;
            fireTouch(RevertControll.ACTION_UP, e.X, e.Y);
        }

        private void onMouseMove(object sender, MouseMoveEventArgs e)
        {
            if (leftButtonDown)
                fireTouch(RevertControll.ACTION_MOVE, e.X, e.Y);
        }

        /// <summary>
        /// Converts window coordinates into fractions of videoRect, clamped to 0..1; x 200 in a
        /// rect starting at 20 with width 360 gives (200 - 20) / 360 = 0.5.
        /// </summary>
        private void fireTouch(int action, int x, int y)
        {
            Rectangle rect = videoRect();
            if (rect.IsEmpty)
                return;
            float fx = Math.Min(1f, Math.Max(0f, (x - rect.X) / (float)rect.Width));
            float fy = Math.Min(1f, Math.Max(0f, (y - rect.Y) / (float)rect.Height));
            TouchEvent?.Invoke(action, fx, fy);
        }

        /// <summary>
        /// Every press is recorded and passed on. A release is dropped when it was marked as an
        /// unfocused release, or when the key is not in keysDown. Modifier flags come from keysDown
        /// after it is updated, so holding ControlLeft and pressing A raises Keys.A | Keys.Control.
        /// Keys without a mapping, the modifiers among them, update the sets but raise nothing.
        /// </summary>
        private void onKey(Key key, bool down)
        {
            if (down)
            {
                openTKKeys.Add(key);
                keysDown.Add(key);
            }
            else
            {
                openTKKeys.Remove(key);
                if (unfocusedReleases.Remove(key) || !keysDown.Remove(key))
                    return;
            }
            Keys keys = toKeys(key);
            if (keys == Keys.None)
                return;
            if (keysDown.Contains(Key.ShiftLeft) || keysDown.Contains(Key.ShiftRight))
                keys |= Keys.Shift;
            if (keysDown.Contains(Key.ControlLeft) || keysDown.Contains(Key.ControlRight))
                keys |= Keys.Control;
            if (keysDown.Contains(Key.AltLeft) || keysDown.Contains(Key.AltRight))
                keys |= Keys.Alt;
            KeyEvent?.Invoke(new System.Windows.Forms.KeyEventArgs(keys), down);
        }

        /// <summary>
        /// Letters and digits map by their offset in each enum's range: Key.C is two past Key.A and
        /// gives Keys.A + 2, which is Keys.C. Unlisted keys, such as function keys, keypad digits
        /// and modifiers, give Keys.None.
        /// </summary>
        private static Keys toKeys(Key key)
        {
            if (key >= Key.A && key <= Key.Z)
                return Keys.A + (key - Key.A);
            if (key >= Key.Number0 && key <= Key.Number9)
                return Keys.D0 + (key - Key.Number0);

            switch (key)
            {
                case Key.Enter:
                case Key.KeypadEnter:
                    return Keys.Enter;
                case Key.Escape: return Keys.Escape;
                case Key.BackSpace: return Keys.Back;
                case Key.Delete: return Keys.Delete;
                case Key.Tab: return Keys.Tab;
                case Key.Home: return Keys.Home;
                case Key.End: return Keys.End;
                case Key.PageUp: return Keys.PageUp;
                case Key.PageDown: return Keys.PageDown;
                case Key.Up: return Keys.Up;
                case Key.Down: return Keys.Down;
                case Key.Left: return Keys.Left;
                case Key.Right: return Keys.Right;
                case Key.Space: return Keys.Space;
                case Key.Comma: return Keys.Oemcomma;
                case Key.Period: return Keys.OemPeriod;
                case Key.Minus: return Keys.OemMinus;
                case Key.Plus: return Keys.Oemplus;
                case Key.BracketLeft: return Keys.OemOpenBrackets;
                case Key.BracketRight: return Keys.OemCloseBrackets;
                case Key.BackSlash: return Keys.OemPipe;
                case Key.Slash: return Keys.OemQuestion;
                case Key.Quote: return Keys.OemQuotes;
                case Key.Semicolon: return Keys.OemSemicolon;
                case Key.Tilde: return Keys.Oemtilde;
                default: return Keys.None;
            }
        }
    }
}
