/*
 * Collects window helpers: user32 entry points declared for P/Invoke, two message constants, a
 * shared refresh-rate value, and a routine that clips a form to a rounded rectangle.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SmartCastStudio.velvilix.commonutil
{
    public static class WindowUtils
    {
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;

        /// <summary>
        /// The display's refresh rate in Hz.
        /// </summary>
        public static int RefreshRate = 60;

        /// <summary>
        /// Each declaration binds straight to the user32 export of the same name; none of them is
        /// called in this file.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        public static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        [DllImport("user32.dll")]
        public static extern long GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        public static extern long SetWindowLong(IntPtr hWnd, int nIndex, long dwNewLong);

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Rounds the form's corners with a region (radius 10).
        /// </summary>
        public static void FormRounded(Form form)
        {
            // Each corner arc is drawn inside a d-by-d box, so d is the diameter; 20 gives a
            // corner radius of 10.
            const int d = 20;
            GraphicsPath path = new GraphicsPath();
            // Arcs go clockwise from the top-left corner, each box flush with its corner.
            // GraphicsPath joins consecutive arcs with straight segments, so the four sides come
            // out as lines.
            path.AddArc(0, 0, d, d, 180, 90);
            path.AddArc(form.Width - d, 0, d, d, 270, 90);
            path.AddArc(form.Width - d, form.Height - d, d, d, 0, 90);
            path.AddArc(0, form.Height - d, d, d, 90, 90);
            path.CloseFigure();
            // The outline uses the form's size at call time. A form resized later keeps the old
            // outline until this is called again.
            form.Region = new Region(path);
        }
    }
}
