/*
 * Links a product and its source to an AdminSuggested entry with a sort order; game starts as an
 * empty instance, not null.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Models.Stores;
using Zendavia.Mvvm;

namespace Zendavia.Models.Admins;

public partial class AdminSuggestedGame : ZendaviaPresentationObject
{
    [ObservableProperty] private long productId;
    [ObservableProperty] private long productSourceId;
    [ObservableProperty] private int sortOrder;
    [ObservableProperty] private AdminSuggested game = new();
}
