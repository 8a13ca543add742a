namespace Microsoft.Windows.ApplicationModel.WindowsAppRuntime.Common {
    class AutoInitialize {
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void InitializeWindowsAppSDK() {
            Microsoft.Windows.Foundation.UndockedRegFreeWinRTCS.AutoInitialize.AccessWindowsAppSDK();
        }
    }
}
