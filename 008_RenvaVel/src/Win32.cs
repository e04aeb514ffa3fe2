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

    /// <summary>A size (or point) in pixels, as user32 gives it.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Int32Size
    {
        public int cx;
        public int cy;

        public Int32Size(int cx, int cy)
        {
            this.cx = cx;
            this.cy = cy;
        }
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

        public const int WM_GETMINMAXINFO = 0x0024;
        public const int WM_WINDOWPOSCHANGING = 0x0046;
        public const int WM_COPYDATA = 0x004A;

        [StructLayout(LayoutKind.Sequential)]
        private struct MINMAXINFO
        {
            public Int32Size ptReserved, ptMaxSize, ptMaxPosition, ptMinTrackSize, ptMaxTrackSize;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct MONITORINFO
        {
            public int cbSize;
            public RECT rcMonitor, rcWork;
            public int dwFlags;
        }

        [DllImport("user32.dll")]
        private static extern IntPtr MonitorFromWindow(IntPtr hwnd, int flags);

        [DllImport("user32.dll")]
        private static extern bool GetMonitorInfo(IntPtr monitor, ref MONITORINFO info);

        private static MONITORINFO GetMonitor(IntPtr hwnd)
        {
            var info = new MONITORINFO { cbSize = Marshal.SizeOf(typeof(MONITORINFO)) };
            GetMonitorInfo(MonitorFromWindow(hwnd, 2), ref info);
            return info;
        }

        /// <summary>The size of the work area of hwnd's monitor, in device-independent units.</summary>
        public static void GetMaximum(IntPtr hwnd, out double width, out double height)
        {
            var work = GetMonitor(hwnd).rcWork;
            var dpi = DipHelper.GetSystemDpiFactor();
            width = (work.right - work.left) / dpi.X;
            height = (work.bottom - work.top) / dpi.Y;
        }

        /// <summary>Answers WM_GETMINMAXINFO: maximised on the monitor's work area, tracked between minSize and maxSize.</summary>
        public static void GetMinMaxInfo(IntPtr hwnd, IntPtr lParam, Int32Size minSize, Int32Size maxSize)
        {
            var mmi = (MINMAXINFO)Marshal.PtrToStructure(lParam, typeof(MINMAXINFO));
            var monitor = GetMonitor(hwnd);
            var work = monitor.rcWork;
            mmi.ptMaxPosition = new Int32Size(work.left - monitor.rcMonitor.left, work.top - monitor.rcMonitor.top);
            mmi.ptMaxSize = new Int32Size(work.right - work.left, work.bottom - work.top);
            mmi.ptMinTrackSize = minSize;
            mmi.ptMaxTrackSize = maxSize;
            Marshal.StructureToPtr(mmi, lParam, true);
        }

        /// <summary>The screen rectangle of window.</summary>
        public static RECT GetWindowRect(Window window)
        {
            GetWindowRect(new WindowInteropHelper(window).Handle, out var rect);
            return rect;
        }
    }
}
