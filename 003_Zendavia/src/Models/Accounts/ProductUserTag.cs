using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;

namespace Zendavia.Models.Accounts;

public partial class ProductUserTag : ZendaviaPresentationObject
{
    /// <summary>
    /// Both ids have only getters and no constructor sets them, so they keep their default value of
    /// zero.
    /// </summary>
    public long Id { get; }

    public long ProductId { get; }

    [ObservableProperty] private bool wishlisted;

    [ObservableProperty] private bool hidden;
    
    [ObservableProperty] private bool bookmarked;
}
