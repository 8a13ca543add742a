using System;

namespace Hardcodet.Wpf.TaskbarNotification.Interop {

    /// <summary>
    /// Represents a handler for the window pump used in <see cref="WindowClass"/>.
    /// <see href="http://www.pinvoke.net/default.aspx/Structures/WNDCLASS.html"/>
    /// </summary>
    public delegate IntPtr WindowProcedureHandler(IntPtr hWnd, uint uMsg, IntPtr wParam, IntPtr lParam);
}
