using System.Diagnostics.CodeAnalysis;

namespace Hardcodet.Wpf.TaskbarNotification.Interop {

    /// <summary>
    /// Point structure <see href="http://www.pinvoke.net/default.aspx/Structures/POINT.html">as defined on PInvoke.net</see>
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "Not used for comparisons.")]
    public struct Point {
        /// <summary>
        /// Two 32-bit ints in sequential order, matching the native POINT layout. Keep the order.
        /// </summary>
        public int X;
        public int Y;
    }
}
