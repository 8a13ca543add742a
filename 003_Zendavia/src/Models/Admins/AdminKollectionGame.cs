/*
 * Observable admin record of one game placed in a kollection; each generated setter raises change
 * notifications so bound views refresh.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;

namespace Zendavia.Models.Admins;

public partial class AdminKollectionGame : ZendaviaPresentationObject
{
    #region Data
    [ObservableProperty]
    public partial long Id { get; set; }

    [ObservableProperty]
    public partial long ProductId { get; set; }

    [ObservableProperty]
    public partial long SortOrder { get; set; }

    [ObservableProperty]
    public partial string BackgroundTitleCard { get; set; }
    #endregion

    #region Meta
    /// <summary>
    /// Display value, kept apart from the stored data fields.
    /// </summary>
    [ObservableProperty]
    public partial string Name { get; set; }
    #endregion
}
