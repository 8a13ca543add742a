namespace Hardcodet.Wpf.TaskbarNotification.Interop {
    
    
    /// <summary>
    /// Flags that indicate the type of tool tip to use.
    /// </summary>
    public enum BalloonFlags : int {
        
        /// <summary>
        /// No flag. The balloon tip has no icon and applications
        /// can use it to relay information to the user. 
        /// </summary>
        None = 0x00,
        
        /// <summary>
        /// Displays a balloon tooltip with an information icon. 
        /// </summary>
        Info = 0x01,
        
        /// <summary>
        /// Displays a balloon tooltip with an alert icon. 
        /// </summary>
        Warning = 0x02,
        
        /// <summary>
        /// Displays a balloon tooltip with an error icon. 
        /// </summary>
        Error = 0x03,
        
        /// <summary>
        /// The balloon tip uses a custom image assigned to <see cref="NotifyIconData.BalloonIcon"/>
        /// </summary>
        User = 0x04, 
        
        /// <summary>
        /// Suppresses the sound that would normally accompany the balloon tooltip.
        /// </summary>
        /// <remarks>
        /// Use this flag if your application plays its own sound effect when displaying
        /// the balloon tooltip. In versions of Windows prior to XP, the standard sound
        /// effect for balloon tooltips was embedded in the shell and not dependent on this flag.
        /// For Windows XP and later systems, the standard sound can be registered together with
        /// other system events in the Control Panel, and thus is now dependent on this flag.
        /// </remarks>
        NoSound = 0x10,
        
        /// <summary>
        /// Uses the icon in <see cref="NotifyIconData.BalloonIcon"/> as the balloon tip icon.
        /// </summary>
        LargeIcon = 0x20,
        
        /// <summary>
        /// The operating system does not display any notifications during DND
        /// ("do not disturb") mode (also known as Focus Assist mode).
        /// </summary>
        RespectQuietTime = 0x80
    }
}
