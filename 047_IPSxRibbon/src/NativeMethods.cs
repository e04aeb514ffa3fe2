using System;
using System.Runtime.InteropServices;

namespace IPSxRibbon
{
    /// <summary>The user32 calls the window's message hook uses.</summary>
    internal static class User32
    {
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int RegisterWindowMessage(string message);
    }

    /// <summary>WM_COPYDATA's data: an identifier and a block of bytes.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct CopyDataStruct
    {
        public IntPtr dwData;
        public int cbData;
        public IntPtr lpData;
    }

    /// <summary>The flags of WM_WINDOWPOSCHANGING the window reads.</summary>
    [Flags]
    internal enum SWP
    {
        NOSIZE = 0x0001,
        NOMOVE = 0x0002,
    }

    /// <summary>
    /// The Windows taskbar: told (NotifyMessage) when it comes back; ReadState reads whether it
    /// hides itself, as the maximised window's size leaves it room.
    /// </summary>
    internal class Taskbar
    {
        public static readonly int NotifyMessage = User32.RegisterWindowMessage("TaskbarCreated");

        public static Taskbar Instance { get; } = new Taskbar();

        public bool AutoHide { get; private set; }

        [StructLayout(LayoutKind.Sequential)]
        private struct APPBARDATA
        {
            public int cbSize;
            public IntPtr hWnd;
            public uint uCallbackMessage, uEdge;
            public int left, top, right, bottom;
            public IntPtr lParam;
        }

        [DllImport("shell32.dll")]
        private static extern uint SHAppBarMessage(uint message, ref APPBARDATA data);

        public void ReadState()
        {
            var data = new APPBARDATA { cbSize = Marshal.SizeOf(typeof(APPBARDATA)) };
            AutoHide = (SHAppBarMessage(4 /* ABM_GETSTATE */, ref data) & 1 /* ABS_AUTOHIDE */) != 0;
        }
    }
}
