/*
 * Declares the user32 functions and constants the shell uses to find, enumerate, message, show,
 * activate and restyle windows of other programs, and adds two helpers built on them. GetIdleTime
 * turns GetLastInputInfo's tick stamp into milliseconds of idleness. SendWpfWindowBack takes a WPF
 * window's native handle and moves it to the bottom of the z-order. The class keeps no state, so
 * each call stands on its own.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Interop;

namespace QuasarenShell
{
    /// <summary>
    /// The user32 calls of the shell: windows of other programs, window styles and the time since
    /// the last input.
    /// </summary>
    public static class Win32
    {
        /// <summary>
        /// Posted with SC_CLOSE as wParam, this asks a window to close as if from its system menu.
        /// </summary>
        public const uint WM_SYSCOMMAND = 0x0112;
        public const int SC_CLOSE = 0xF060;

        /// <summary>
        /// Passed as hWndInsertAfter, the handle value 1 tells SetWindowPos to place the window at
        /// the bottom.
        /// </summary>
        private static readonly IntPtr HWND_BOTTOM = new IntPtr(1);
        /// <summary>
        /// SendWpfWindowBack combines these flags so that only the z-order changes.
        /// </summary>
        private const uint SWP_NOSIZE = 0x0001;
        private const uint SWP_NOMOVE = 0x0002;
        private const uint SWP_NOACTIVATE = 0x0010;

        public enum GetWindowLongFields
        {
            /// <summary>
            /// Index for GetWindowLong and SetWindowLong that reads or writes the extended style
            /// bits.
            /// </summary>
            GWL_EXSTYLE = -20
        }

        [Flags]
        public enum ExtendedWindowStyles
        {
            WS_EX_TOOLWINDOW = 0x00000080
        }

        /// <summary>
        /// Callback for EnumDesktopWindows, called once per top-level window; returning false stops
        /// the enumeration.
        /// </summary>
        public delegate bool EnumDelegate(IntPtr hWnd, int lParam);

        /// <summary>
        /// Sequential layout matches the native LASTINPUTINFO, so the struct can be passed by
        /// reference.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct LASTINPUTINFO
        {
            public uint cbSize;
            public uint dwTime;
        }

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool IsWindowEnabled(IntPtr hWnd);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool PostMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool ShowWindow(IntPtr hWnd, uint nCmdShow);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        public static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool IsWindowVisible(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern uint GetWindowThreadProcessId(IntPtr hWnd, out int lpdwProcessId);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool EnumDesktopWindows(IntPtr hDesktop, EnumDelegate lpfn, IntPtr lParam);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);

        /// <summary>
        /// Milliseconds since the last keyboard or mouse input of the session.
        /// </summary>
        public static uint GetIdleTime()
        {
            LASTINPUTINFO info = new LASTINPUTINFO();
            // The call fails unless cbSize holds the struct size, which is 8 bytes.
            info.cbSize = (uint)Marshal.SizeOf(info);
            // A failed call is reported as no idle time.
            if (!GetLastInputInfo(ref info))
                return 0;
            // Both values count milliseconds of the same wrapping 32-bit tick, so unsigned
            // subtraction stays right across a wrap: a tick of 5 and a dwTime of 4294967290 give
            // 11.
            return (uint)Environment.TickCount - info.dwTime;
        }

        /// <summary>
        /// Puts the window at the bottom of the z-order without moving, sizing or activating it.
        /// </summary>
        public static void SendWpfWindowBack(Window window)
        {
            // Handle is zero until the window's native window exists, so call this after the
            // window has been shown.
            var hWnd = new WindowInteropHelper(window).Handle;
            SetWindowPos(hWnd, HWND_BOTTOM, 0, 0, 0, 0, SWP_NOSIZE | SWP_NOMOVE | SWP_NOACTIVATE);
        }
    }
}
