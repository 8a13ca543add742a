/*
 * Mirrors the Win32 WNDCLASS structure, with fields in native order, so a window class can be
 * registered through P/Invoke.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace Hardcodet.Wpf.TaskbarNotification.Interop {

    /// <summary>
    /// <a href="http://www.pinvoke.net/default.aspx/Structures/WNDCLASS.html">
    /// WNDCLASS structure for PInvoke interop.
    /// </a>
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "Not used for comparisons.")]
    public struct WindowClass {
        public uint style;
        /// <summary>
        /// Windows calls this delegate for the window's messages, so it must stay referenced while
        /// the class is in use, or the garbage collector can free it.
        /// </summary>
        public WindowProcedureHandler lpfnWndProc;
        public int cbClsExtra;
        public int cbWndExtra;
        public IntPtr hInstance;
        public IntPtr hIcon;
        public IntPtr hCursor;
        public IntPtr hbrBackground;
        /// <summary>
        /// Marshalled as wide-character string pointers, matching the Unicode form of the
        /// structure.
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)]
        public string lpszMenuName;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string lpszClassName;
    }
}
