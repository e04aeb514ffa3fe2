using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace RenvaVel
{
    [Flags]
    public enum SWPflags : uint
    {
        NOSIZE = 0x0001,
        NOMOVE = 0x0002,
        NOZORDER = 0x0004,
        DRAWFRAME = 0x0020,
        NOOWNERZORDER = 0x0200,
    }

    /// <summary>The user32 calls the kit places windows with.</summary>
    public static class Win32
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, SWPflags flags);

        [DllImport("user32.dll", EntryPoint = "GetWindowRect")]
        private static extern bool GetWindowRect(IntPtr hWnd, out RECT rect);

        /// <summary>The screen rectangle of window.</summary>
        public static RECT GetWindowRect(Window window)
        {
            GetWindowRect(new WindowInteropHelper(window).Handle, out var rect);
            return rect;
        }
    }
}
