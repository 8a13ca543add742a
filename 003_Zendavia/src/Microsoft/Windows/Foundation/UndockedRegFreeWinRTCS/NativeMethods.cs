/*
 * Binds a native export of Microsoft.WindowsAppRuntime.dll, taking no arguments and returning its
 * raw int result.
 */
namespace Microsoft.Windows.Foundation.UndockedRegFreeWinRTCS;

using System.Runtime.InteropServices;

internal static partial class NativeMethods
{
    [LibraryImport("Microsoft.WindowsAppRuntime.dll")]
    internal static partial int WindowsAppRuntime_EnsureIsLoaded();
}
