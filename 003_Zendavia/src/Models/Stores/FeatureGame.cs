using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;
using Zendavia.Shared.Enums;

namespace Zendavia.Models.Stores;

/// <summary>
/// Represents a feature game.
/// </summary>
public partial class FeatureGame : ZendaviaPresentationObject
{
    /// <summary>
    /// Gets or sets the ID.
    /// </summary>
    [ObservableProperty]
    public partial long Id { get; set; }

    /// <summary>
    /// Gets or sets the game ID.
    /// </summary>
    [ObservableProperty]
    public partial long GameId { get; set; }

    /// <summary>
    /// Gets or sets the country ID.
    /// </summary>
    [ObservableProperty]
    public partial long CountryId { get; set; }

    /// <summary>
    /// Gets or sets the sort order.
    /// </summary>
    [ObservableProperty]
    public partial int SortOrder { get; set; }

    /// <summary>
    /// Gets or sets the cover type.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(CoverTypeString))]
    public partial CoverType CoverType { get; set; }

    /// <summary>
    /// Gets or sets the game.
    /// </summary>
    [ObservableProperty]
    public partial StoreGameSummary? Game { get; set; }

    /// <summary>
    /// Gets or sets the cover type as a string.
    /// </summary>
    public string CoverTypeString
    {
        // CoverType changes notify this property, so a binding on the string form stays in step
        // with the enum.
        get => CoverType.ToString();
        set
        {
            // An unparseable string leaves CoverType unchanged rather than throwing, and an equal
            // value is skipped so no change notification is raised for it.
            if (Enum.TryParse<CoverType>(value, out var val) && CoverType != val)
            {
                // Assigning through the generated property raises notifications for both CoverType
                // and CoverTypeString.
                CoverType = val;
            }
        }
    }
}
