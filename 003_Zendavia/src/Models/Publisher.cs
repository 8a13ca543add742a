/*
 * Observable model holding a publisher's id and name as generated notifying properties.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;

namespace Zendavia.Models;

public partial class Publisher : ZendaviaPresentationObject
{
    #region Properties

    [ObservableProperty]
    private long id;
    [ObservableProperty]
    private string name = string.Empty;

    #endregion
}
