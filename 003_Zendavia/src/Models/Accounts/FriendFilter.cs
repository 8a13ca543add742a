/*
 * Observable holder for the friend search text, empty by default.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;

namespace Zendavia.Models.Accounts;

public partial class FriendFilter : ZendaviaPresentationObject
{
    [ObservableProperty]
    private string searchString = string.Empty;
}
