/*
 * Observable session record that links an entitlement id to a session token and a length in
 * seconds.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;

namespace Zendavia.Models.Accounts;

public partial class GameSession : ZendaviaPresentationObject
{
    [ObservableProperty]
    private long id;

    [ObservableProperty]
    private long entitlementId;

    [ObservableProperty]
    private string sessionToken = string.Empty;

    [ObservableProperty]
    private int lengthInSeconds;
}
