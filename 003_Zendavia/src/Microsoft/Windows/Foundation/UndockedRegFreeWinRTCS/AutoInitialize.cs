/*
 * Puts the app's base directory into a process environment variable, then has native code ensure
 * the runtime is loaded.
 */
using System;

namespace Microsoft.Windows.Foundation.UndockedRegFreeWinRTCS
{
    class AutoInitialize
    {
        internal static void AccessWindowsAppSDK()
        {
            Environment.SetEnvironmentVariable("MICROSOFT_WINDOWSAPPRUNTIME_BASE_DIRECTORY", AppContext.BaseDirectory);
            NativeMethods.WindowsAppRuntime_EnsureIsLoaded();
        }
    }
}
