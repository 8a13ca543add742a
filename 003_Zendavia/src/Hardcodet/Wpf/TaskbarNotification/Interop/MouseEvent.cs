namespace Hardcodet.Wpf.TaskbarNotification.Interop {
    
    /// <summary>
    /// Values that represent actions in the notification area.
    /// </summary>
    public enum MouseEvent : int {

        /// <summary>
        /// The icon was moved. 
        /// </summary>
        MouseMove = 0,

        /// <summary>
        /// The mouse was right-clicked over the given NotifyIcon.
        /// </summary>
        IconRightMouseDown = 1,
        
        /// <summary>
        /// The mouse was left-clicked over the given NotifyIcon.
        /// </summary>
        IconLeftMouseDown = 2,
        
        /// <summary>
        /// The right mouse button was released within the notification icon.
        /// </summary>
        IconRightMouseUp = 3,
        
        /// <summary>
        /// The left mouse button was released within the notification icon.
        /// </summary>
        IconLeftMouseUp = 4,
        
        /// <summary>
        /// The middle button was pressed.
        /// </summary>
        IconMiddleMouseDown = 5,
        
        /// <summary>
        /// The middle button was released.
        /// </summary>
        IconMiddleMouseUp = 6,
        
        /// <summary>
        /// The icon was double-clicked.
        /// </summary>
        IconDoubleClick = 7,
        
        /// <summary>
        /// A balloon ToolTip was clicked.
        /// </summary>
        BalloonToolTipClicked = 8,
    }
}
