namespace Hardcodet.Wpf.TaskbarNotification.Interop {
    
    
    /// <summary>
    /// Indicates the current state of the tray icon.
    /// </summary>
    public enum IconState : int {
        
        /// <summary>
        /// The icon is visible.
        /// </summary>
        Visible = 0,
        
        /// <summary>
        /// The icon is hidden.
        /// </summary>
        Hidden = 0x1
    }
}
