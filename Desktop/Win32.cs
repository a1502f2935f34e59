/*
 * Declares the user32 and kernel32 functions and structures the program calls through P/Invoke:
 * activating, placing and showing windows, posting messages, opening a console, and deleting files
 * at restart.
 */
using System;
using System.Runtime.InteropServices;

namespace Desktop {
  /// <summary>
  /// Windows API declarations. The two messages are registered by name, so every process of the
  /// program gets the same values.
  /// </summary>
  internal static class Win32 {
    /// <summary>
    /// Set when Win32 is first used. A registered value lies in 0xC000–0xFFFF, and zero means
    /// registration failed.
    /// </summary>
    public static readonly uint WM_ACTIVATE_JALTETRA = User32.RegisterWindowMessage("WM_ACTIVATE_JALTETRA");
    public static readonly uint WM_EXIT_JALTETRA = User32.RegisterWindowMessage("WM_EXIT_JALTETRA");

    public static class User32 {
      /// <summary>
      /// The ShowWindow command that brings a minimized or maximized window back to its normal size
      /// and position.
      /// </summary>
      public const int SW_RESTORE = 9;

      [Flags]
      public enum WindowPlacementFlag : uint {
        WPF_SETMINPOSITION = 0x1,
        /// <summary>
        /// Set in WINDOWPLACEMENT.flags when a minimized window should come back maximized.
        /// </summary>
        WPF_RESTORETOMAXIMIZED = 0x2,
        WPF_ASYNCWINDOWPLACEMENT = 0x4
      }

      [StructLayout(LayoutKind.Sequential)]
      public struct POINT {
        public int X;
        public int Y;
      }

      [StructLayout(LayoutKind.Sequential)]
      public struct RECT {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
      }

      /// <summary>
      /// Field order and widths follow the Windows structure. SetWindowPlacement needs length set
      /// to its size, 44 bytes: three uints of 4, two points of 8 and a rect of 16.
      /// </summary>
      [StructLayout(LayoutKind.Sequential)]
      public struct WINDOWPLACEMENT {
        public uint length;
        public uint flags;
        public uint showCmd;
        public POINT ptMinPosition;
        public POINT ptMaxPosition;
        /// <summary>
        /// Restored bounds in workspace coordinates, which leave out a taskbar docked at the top or
        /// left.
        /// </summary>
        public RECT rcNormalPosition;
      }

      [DllImport("user32.dll", CharSet = CharSet.Unicode)]
      public static extern uint RegisterWindowMessage(string lpString);

      [DllImport("user32.dll")]
      [return: MarshalAs(UnmanagedType.Bool)]
      public static extern bool SetForegroundWindow(IntPtr hWnd);

      [DllImport("user32.dll")]
      [return: MarshalAs(UnmanagedType.Bool)]
      public static extern bool ShowWindow(IntPtr hWnd, uint nCmdShow);

      [DllImport("user32.dll")]
      public static extern IntPtr GetForegroundWindow();

      [DllImport("user32.dll")]
      public static extern uint GetWindowThreadProcessId(IntPtr hWnd, out int lpdwProcessId);

      [DllImport("user32.dll")]
      [return: MarshalAs(UnmanagedType.Bool)]
      public static extern bool GetWindowPlacement(IntPtr hWnd, out WINDOWPLACEMENT lpwndpl);

      [DllImport("user32.dll")]
      [return: MarshalAs(UnmanagedType.Bool)]
      public static extern bool SetWindowPlacement(IntPtr hWnd, [In] ref WINDOWPLACEMENT lpwndpl);

      [DllImport("user32.dll")]
      [return: MarshalAs(UnmanagedType.Bool)]
      public static extern bool PostMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);
    }

    public static class Kernel32 {
      [DllImport("kernel32.dll")]
      [return: MarshalAs(UnmanagedType.Bool)]
      public static extern bool AllocConsole();

      /// <summary>
      /// With a null new name, MoveFileEx schedules deletion at restart. Windows accepts this flag
      /// only from administrators or LocalSystem.
      /// </summary>
      public const int MOVEFILE_DELAY_UNTIL_REBOOT = 0x4;

      /// <summary>
      /// SetLastError lets Marshal.GetLastWin32Error tell why a call returned false.
      /// </summary>
      [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
      [return: MarshalAs(UnmanagedType.Bool)]
      public static extern bool MoveFileEx(string lpExistingFileName, string lpNewFileName, int dwFlags);
    }
  }
}
