/*
 * Holds friend and account notification counts as observable properties and exposes two derived
 * flags, so bound views learn when notifications exist.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;

namespace Zendavia.Models;

public partial class NotificationCounts : ZendaviaPresentationObject
{
    /// <summary>
    /// Setting FriendsCount also raises change events for both flags, since each one reads it.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(NewFriendNotifications))]
    [NotifyPropertyChangedFor(nameof(NewNotifications))]
    int friendsCount;
    
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(NewNotifications))]
    int accountCount;
    
    public string NotificationCount => "0";
    public bool NewFriendNotifications => FriendsCount > 0;
    public bool NewNotifications => FriendsCount > 0 || AccountCount > 0;
}
