/*
 * Holds an admin product link's id, link type and URL as observable properties for binding.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;

namespace Zendavia.Models.Admins.ProductLinks;

public partial class AdminProductLink : ZendaviaPresentationObject
{
    [ObservableProperty]
    private long id;

    [ObservableProperty]
    private string type = "GreenManGaming";

    [ObservableProperty]
    private string url;
}
