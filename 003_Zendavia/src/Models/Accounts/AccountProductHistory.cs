/*
 * Observable record pairing an id and product id with an action type string that starts empty
 * rather than null.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;

namespace Zendavia.Models.Accounts;

public partial class AccountProductHistory : ZendaviaPresentationObject
{
    
    [ObservableProperty]
    private long id;
    
    [ObservableProperty]
    private long productId;

    [ObservableProperty]
    private string actionType = string.Empty;
}
