using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;

namespace Zendavia.Models.Accounts;

public partial class ProductUserTag : ZendaviaPresentationObject
{
    /// <summary>
    /// Both ids are assigned when the tag is created or deserialized from backend data.
    /// </summary>
    public long Id { get; set; }

    public long ProductId { get; set; }

    [ObservableProperty] private bool wishlisted;

    [ObservableProperty] private bool hidden;
    
    [ObservableProperty] private bool bookmarked;
}
