using System;
using System.Runtime.InteropServices;

namespace Hardcodet.Wpf.TaskbarNotification.Interop {

    /// <summary>
    /// The NOTIFYICONDATA structure that Shell_NotifyIcon reads: which window gets the icon's
    /// messages, the icon, its tool tip and which of these members are valid.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct NotifyIconData {

        /// <summary>The message id the icon sends to <see cref="WindowHandle"/> (WM_APP + 1).</summary>
        public const int CallbackMessage = 0x8001;

        public uint cbSize;
        public IntPtr WindowHandle;
        public uint TaskbarIconId;
        public IconDataMembers ValidMembers;
        public uint CallbackMessageId;
        public IntPtr IconHandle;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string ToolTipText;

        public IconState IconState;
        public IconState StateMask;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string BalloonText;

        /// <summary>The timeout of a balloon, or the NOTIFYICON_VERSION with NotifyCommand.SetVersion.</summary>
        public uint VersionOrTimeout;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string BalloonTitle;

        public BalloonFlags BalloonFlags;
        public Guid TaskbarIconGuid;
        public IntPtr CustomBalloonIconHandle;

        /// <summary>
        /// An icon for the message window, loaded from the .ico file, with an empty tool tip and the
        /// message, icon and tip members marked valid.
        /// </summary>
        public static NotifyIconData CreateDefault(IntPtr handle, string iconFile) {
            const uint IMAGE_ICON = 1;
            const uint LR_LOADFROMFILE = 0x10;
            const uint LR_DEFAULTSIZE = 0x40;

            var data = new NotifyIconData {
                WindowHandle = handle,
                TaskbarIconId = 0,
                CallbackMessageId = CallbackMessage,
                VersionOrTimeout = 0,
                IconHandle = WinApi.LoadImage(IntPtr.Zero, iconFile, IMAGE_ICON, 0, 0, LR_LOADFROMFILE | LR_DEFAULTSIZE),
                IconState = IconState.Hidden,
                StateMask = IconState.Hidden,
                ValidMembers = IconDataMembers.Message | IconDataMembers.Icon | IconDataMembers.Tip,
                ToolTipText = string.Empty,
                BalloonText = string.Empty,
                BalloonTitle = string.Empty,
            };
            data.cbSize = (uint)Marshal.SizeOf<NotifyIconData>();
            return data;
        }
    }
}
