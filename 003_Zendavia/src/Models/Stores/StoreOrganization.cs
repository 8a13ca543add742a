using Zendavia.Mvvm;
using System.Collections.ObjectModel;

namespace Zendavia.Models.Stores;

/// <summary>
/// Plain entity with no change notification, so edits to its properties after binding do not reach
/// the UI. Only the theme list is an observable collection.
/// </summary>
public class StoreOrganization : IZendaviaEntity
{
    #region Properties

    /// <summary>
    /// Id.
    /// </summary>
    public long Id { get; set; }

    /// <summary>
    /// Name.
    /// </summary>
    public string Name { get; set; } = string.Empty;

    /// <summary>
    /// Description.
    /// </summary>
    public string? Description { get; set; }

    /// <summary>
    /// Business URL.
    /// </summary>
    public string? BusinessUrl { get; set; }

    /// <summary>
    /// Application URL: the address the organization's app opens on.
    /// </summary>
    public string? ApplicationUrl { get; set; }

    /// <summary>
    /// Icon.
    /// </summary>
    public string? Icon { get; set; }

    /// <summary>
    /// Logo.
    /// </summary>
    public string? Logo { get; set; }

    /// <summary>
    /// Title Card.
    /// </summary>
    public string? TitleCard { get; set; }

    /// <summary>
    /// Background.
    /// </summary>
    public string? Background { get; set; }

    /// <summary>
    /// Possible uses for SimpleShell Theme.
    /// </summary>
    public ObservableCollection<OrganizationAppTheme> OrganizationAppThemes { get; set; } = [];
    #endregion
}
