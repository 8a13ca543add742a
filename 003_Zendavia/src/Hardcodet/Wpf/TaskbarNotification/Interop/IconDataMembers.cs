using System;

namespace Hardcodet.Wpf.TaskbarNotification.Interop {
    
    
    /// <summary>
    /// Represents the members of a NotifyIconData structure that have been set.
    /// </summary>
    [Flags]
    public enum IconDataMembers {
        
        /// <summary>
        /// Specifies whether the notification message is set or not.
        /// </summary>
        Message = 0x01,
        
        /// <summary>
        /// Specifies whether the icon is set or not.
        /// </summary>
        Icon = 0x02,
        
        /// <summary>
        /// Specifies whether the tooltip text is set or not.
        /// </summary>
        Tip = 0x04,
        /// <summary>
        /// Each member is a distinct bit and can be combined by OR. No member uses 0x20.
        /// </summary>
        State = 0x08,
        Info = 0x10,
        Realtime = 0x40,
        UseLegacyToolTips = 0x80
    }
}
