using System;

namespace Hardcodet.Wpf.TaskbarNotification.Interop {

    /// <summary>
    /// A hidden window that receives the tray icon's messages: mouse events on the icon, the
    /// shell's "TaskbarCreated" broadcast (explorer restarted), and every other message, which is
    /// passed on as it is.
    /// </summary>
    public class WindowMessageSink : IDisposable {

        private readonly WindowProcedureHandler messageHandler;
        private readonly uint taskbarRestartMessageId;
        private bool isDisposed;

        public event Action<MouseEvent>? MouseEventReceived;
        public event Action? TaskbarCreated;
        public event Action<WindowProcedureEventArgs>? WindowProcedureReceived;

        /// <summary>The handle of the hidden message window.</summary>
        public IntPtr MessageWindowHandle { get; private set; }

        public WindowMessageSink() {
            // The delegate is kept in a field so the garbage collector does not collect it while
            // Windows still calls it.
            messageHandler = OnWindowMessageReceived;
            var windowId = "WPFTaskbarIcon_" + Guid.NewGuid();

            var windowClass = new WindowClass {
                style = 0,
                lpfnWndProc = messageHandler,
                cbClsExtra = 0,
                cbWndExtra = 0,
                hInstance = IntPtr.Zero,
                hIcon = IntPtr.Zero,
                hCursor = IntPtr.Zero,
                hbrBackground = IntPtr.Zero,
                lpszMenuName = string.Empty,
                lpszClassName = windowId
            };
            WinApi.RegisterClass(ref windowClass);

            taskbarRestartMessageId = WinApi.RegisterWindowMessage("TaskbarCreated");
            MessageWindowHandle = WinApi.CreateWindowEx(0, windowId, string.Empty, 0, 0, 0, 1, 1,
                IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
        }

        private IntPtr OnWindowMessageReceived(IntPtr hWnd, uint messageId, IntPtr wParam, IntPtr lParam) {
            if (messageId == taskbarRestartMessageId) {
                TaskbarCreated?.Invoke();
            }

            if (messageId == NotifyIconData.CallbackMessage) {
                ProcessIconMessage(lParam);
            }

            WindowProcedureReceived?.Invoke(new WindowProcedureEventArgs {
                HWnd = hWnd,
                Msg = messageId,
                WParam = wParam,
                LParam = lParam
            });

            return WinApi.DefWindowProc(hWnd, messageId, wParam, lParam);
        }

        /// <summary>
        /// With NOTIFYICON_VERSION_4 the mouse message is in the low word of lParam.
        /// </summary>
        private void ProcessIconMessage(IntPtr lParam) {
            var message = (uint)(lParam.ToInt64() & 0xFFFF);
            MouseEvent? mouseEvent = message switch {
                0x0200 => MouseEvent.MouseMove,        // WM_MOUSEMOVE
                0x0201 => MouseEvent.IconLeftMouseDown, // WM_LBUTTONDOWN
                0x0202 => MouseEvent.IconLeftMouseUp,   // WM_LBUTTONUP
                0x0203 => MouseEvent.IconDoubleClick,   // WM_LBUTTONDBLCLK
                0x0204 => MouseEvent.IconRightMouseDown, // WM_RBUTTONDOWN
                0x0205 => MouseEvent.IconRightMouseUp,  // WM_RBUTTONUP
                0x0207 => MouseEvent.IconMiddleMouseDown, // WM_MBUTTONDOWN
                0x0208 => MouseEvent.IconMiddleMouseUp, // WM_MBUTTONUP
                0x0405 => MouseEvent.BalloonToolTipClicked, // NIN_BALLOONUSERCLICK
                _ => null
            };

            if (mouseEvent is { } received) {
                MouseEventReceived?.Invoke(received);
            }
        }

        public void Dispose() {
            if (isDisposed) return;
            isDisposed = true;
            if (MessageWindowHandle != IntPtr.Zero) {
                WinApi.DestroyWindow(MessageWindowHandle);
                MessageWindowHandle = IntPtr.Zero;
            }
            GC.SuppressFinalize(this);
        }
    }
}
