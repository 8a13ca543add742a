namespace Hardcodet.Wpf.TaskbarNotification.Interop {
    /// <summary>
    /// Defines commands used in <see cref="NativeMethods.Shell_NotifyIcon"/>.
    /// </summary>
    public enum NotifyCommand : int {
        
        /// <summary>
        /// Adds an icon to the status area.
        /// </summary>
        Add = 0x00,
        
        /// <summary>
        /// Modifies an icon in the status area.
        /// </summary>
        Modify = 1,
        
        /// <summary>    
        /// Deletes an icon from the status area.
        /// </summary>
        Delete = 2,
        /// <summary>
        /// These numbers are passed unchanged as the command to Shell_NotifyIcon, so the native
        /// side requires them to stay exactly as numbered.
        /// </summary>
        SetFocus = 3,

        /// <summary>
        /// Sets the behavior version.
        /// </summary>
        /// <remarks>
        /// We are targeting Windows Vista or later, thus we need to define the behaviour
        /// regardless of the explicitly supplied version. This prevents tooltips from being
        /// displayed in the legacy (non-Vista) style.
        /// </remarks>
        SetVersion = 4
    }
}
