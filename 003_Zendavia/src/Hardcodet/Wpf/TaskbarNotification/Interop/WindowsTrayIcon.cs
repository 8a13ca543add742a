/*
 * Shows a Windows notification-area icon and turns clicks on it into the LeftClick and ExitClick
 * callbacks. The constructor creates a hidden message window sink, registers an icon tied to its
 * handle and listens to the sink's events. A left click raises LeftClick. A right click shows a
 * popup menu whose Open and Exit commands return as WM_COMMAND messages and raise LeftClick or
 * ExitClick. A per-instance lock and IsTaskbarIconCreated guard icon creation and removal, and
 * writes through WriteIconData share a static lock across instances.
 */
using System.Buffers;
using System.Runtime.InteropServices;
using Zendavia.Resources.Strings;
using Microsoft.Maui;
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.UI.Input;
using PInvoke;

namespace Hardcodet.Wpf.TaskbarNotification.Interop;

public class WindowProcedureEventArgs
{
    public IntPtr HWnd { get; set; }
    public uint Msg { get; set; }
    public IntPtr WParam { get; set; }
    public IntPtr LParam { get; set; }
}

public class WindowsTrayIcon : IDisposable
{
    private NotifyIconData iconData;
    private readonly WindowMessageSink messageSink;
    private bool _disposed;

    /// <summary>
    /// These ids are given to the menu items and matched again in OnWindowProcedure.
    /// </summary>
    private const int IDM_OPEN = 1001;
    private const int IDM_EXIT = 1002;

    public Action LeftClick { get; set; }
    public Action ExitClick { get; set; }

    public bool IsTaskbarIconCreated { get; private set; } = false;

    private readonly object lockObject = new();
    private IntPtr _menuHandle = IntPtr.Zero;

    public WindowsTrayIcon(string iconFile)
    {
        messageSink = new WindowMessageSink();
        iconData = NotifyIconData.CreateDefault(messageSink.MessageWindowHandle, iconFile);
        CreateTaskbarIcon();
        messageSink.MouseEventReceived += MessageSink_MouseEventReceived;
        messageSink.TaskbarCreated += MessageSink_TaskbarCreated;
        messageSink.WindowProcedureReceived += OnWindowProcedure;
    }

    /// <summary>
    /// Removal clears IsTaskbarIconCreated first; otherwise CreateTaskbarIcon would return early
    /// because the flag is still set.
    /// </summary>
    private void MessageSink_TaskbarCreated()
    {
        // Re-create the icon
        RemoveTaskbarIcon();
        CreateTaskbarIcon();
    }

    private void MessageSink_MouseEventReceived(MouseEvent obj)
    {
        if (obj is MouseEvent.IconLeftMouseUp)
            LeftClick?.Invoke();
        else if (obj is MouseEvent.IconRightMouseUp)
            ShowContextMenu();
    }

    private void OnWindowProcedure(WindowProcedureEventArgs args)
    {
        if (args.Msg == 0x0111) // WM_COMMAND
        {
            // The low 16 bits of wParam carry the menu item id; ids other than the two known ones
            // are ignored.
            var menuId = (int)(args.WParam.ToInt64() & 0xFFFF);
            switch (menuId)
            {
                case IDM_OPEN:
                    LeftClick?.Invoke();
                    break;
                case IDM_EXIT:
                    ExitClick?.Invoke();
                    break;
            }
        }
    }

    private void CreateTaskbarIcon()
    {
        lock (lockObject)
        {
            if (IsTaskbarIconCreated) return;

            // When the add fails, the flag stays false and the version is not set, so a later
            // taskbar recreation tries again.
            if (!WriteIconData(ref iconData, NotifyCommand.Add,
                    IconDataMembers.Message | IconDataMembers.Icon | IconDataMembers.Tip))
                return;

            SetVersion();
            IsTaskbarIconCreated = true;
        }
    }

    private void ShowContextMenu()
    {
        // The menu is rebuilt on every show, freeing the previous handle first, so at most one
        // menu handle is held and the labels are re-read from resources.
        RebuildMenu();

        // Without a cursor position no menu is shown, but the new handle stays allocated until the
        // next rebuild or Dispose.
        if (!PInvoke.User32.GetCursorPos(out var p))
            return;

        // Required so the menu dismisses when clicking elsewhere
        _ = PInvoke.User32.SetForegroundWindow(messageSink.MessageWindowHandle);

        const uint TPM_RIGHTBUTTON = 0x0002;
        // The sink's window owns the menu, so the chosen command is delivered to it and reaches
        // OnWindowProcedure.
        WinApi.TrackPopupMenuEx(
            _menuHandle,
            TPM_RIGHTBUTTON,
            p.x,
            p.y,
            messageSink.MessageWindowHandle,
            IntPtr.Zero);
    }

    private void RebuildMenu()
    {
        DestroyMenu();
        _menuHandle = WinApi.CreatePopupMenu();

        WinApi.AppendMenu(_menuHandle, 0x0000, (IntPtr)IDM_OPEN,
            Zendavia.Resources.Strings.Strings.Common_Actions_Open);

        WinApi.AppendMenu(_menuHandle, 0x0000, (IntPtr)IDM_EXIT,
            Zendavia.Resources.Strings.Strings.Common_Actions_Exit);
    }

    private void DestroyMenu()
    {
        // A zero handle means no menu exists, so repeated calls do nothing.
        if (_menuHandle == IntPtr.Zero)
            return;
        
        WinApi.DestroyMenu(_menuHandle);
        _menuHandle = IntPtr.Zero;
    }

    private void RemoveTaskbarIcon()
    {
        lock (lockObject)
        {
            if (!IsTaskbarIconCreated) return;
            // The result of Delete is not checked; the flag is cleared either way.
            WriteIconData(ref iconData, NotifyCommand.Delete, IconDataMembers.Message);
            IsTaskbarIconCreated = false;
        }
    }

    /// <summary>
    /// One static lock serializes notify-icon writes across all instances.
    /// </summary>
    public static readonly object SyncRoot = new();

    public void Dispose()
    {
        // Later calls return at once, so the icon and menu are released at most once.
        if (_disposed)
            return;

        _disposed = true;
        RemoveTaskbarIcon();
        DestroyMenu();
        GC.SuppressFinalize(this);
    }

    private void OnWindowProcedure(ref WindowProcedureEventArgs args)
    {
        if (args.Msg == 0x0111)
        {
            var menuId = (int)(args.WParam.ToInt64() & 0xFFFF);
            if (menuId != IDM_OPEN)
                return;

            LeftClick?.Invoke();
        }
    }
    
    private void SetVersion()
    {
        iconData.VersionOrTimeout = 4; // NOTIFYICON_VERSION_4
        WinApi.Shell_NotifyIcon(NotifyCommand.SetVersion, ref iconData);
    }

    /// <summary>
    /// This overload keeps whichever members the data already marks as valid.
    /// </summary>
    public static bool WriteIconData(ref NotifyIconData data, NotifyCommand command) =>
        WriteIconData(ref data, command, data.ValidMembers);

    public static bool WriteIconData(ref NotifyIconData data, NotifyCommand command, IconDataMembers flags)
    {
        // The flags are stored in the struct before the call, so they remain in iconData for later
        // writes.
        data.ValidMembers = flags;
        lock (SyncRoot)
            return WinApi.Shell_NotifyIcon(command, ref data);
    }
}
