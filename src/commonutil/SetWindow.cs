/*
 * Keeps one found top-level window handle in windowHandle and moves that window between the
 * desktop and an embedding parent. FindWindow must succeed first, because every other method
 * except RemoveWindowTitle acts on the stored handle.
 */
using System;

namespace SmartCastStudio.velvilix.commonutil
{
    public static class SetWindow
    {
        public static IntPtr windowHandle;

        public static void ResizeWindow()
        {

            // Hides the window, then shows it maximised, using the Win32 show codes 0 and 3.
            WindowUtils.ShowWindow(windowHandle, 0);
            WindowUtils.ShowWindow(windowHandle, 3);
        }

        public static bool FindWindow(string formName)
        {
            // Polls up to 100 times with 100 ms pauses, about ten seconds in all, for a window
            // whose title equals formName. If none is found, the handle is reset to zero.
            for (int i = 0; i < 100; i++)
            {
                IntPtr handle = WindowUtils.FindWindow(null, formName);
                if (handle == IntPtr.Zero)
                {
                    System.Threading.Thread.Sleep(100);
                }
                else
                {
                    windowHandle = handle;
                    return true;
                }
            }

            windowHandle = IntPtr.Zero;
            return false;
        }

        public static void SetChildenToParent(IntPtr hWndNewParent, string childName)
        {
            WindowUtils.ShowWindow(windowHandle, 0);
            WindowUtils.SetParent(windowHandle, hWndNewParent);
            System.Threading.Thread.Sleep(100);
            WindowUtils.ShowWindow(windowHandle, 3);
            RemoveWindowTitle(windowHandle);
        }

        public static void RemoveWindowTitle(IntPtr vHandle)
        {
            const int GWL_STYLE = -16;
            long style = WindowUtils.GetWindowLong(vHandle, GWL_STYLE);
            style &= ~0x00C00000; // 移除标题栏 边框
            WindowUtils.SetWindowLong(vHandle, GWL_STYLE, style);
        }

        public static void RemoveFromParent()
        {
            WindowUtils.ShowWindow(windowHandle, 0);
            WindowUtils.SetParent(windowHandle, IntPtr.Zero);
            System.Threading.Thread.Sleep(100);
            // After SetParent with IntPtr.Zero makes the window top-level again, code 9 restores
            // it to its normal size.
            WindowUtils.ShowWindow(windowHandle, 9);
        }
    }
}
