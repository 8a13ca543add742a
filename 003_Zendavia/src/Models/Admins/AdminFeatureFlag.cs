/*
 * Wraps a feature-flag summary for admin toggling. The constructor copies the summary once.
 * IsEnabled is the bound, editable value, and PersistedIsEnabled keeps the saved state so that the
 * two can be compared.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;
using Zendavia.Shared.Contracts.FeatureFlags;

namespace Zendavia.Models.Admins;

public partial class AdminFeatureFlag : ZendaviaPresentationObject
{
    public AdminFeatureFlag(FeatureFlagSummary summary)
    {
        Name = summary.Name;
        Description = summary.Description;
        IsEnabled = summary.IsEnabled;
        PersistedIsEnabled = summary.IsEnabled;
        Source = summary.Source;
    }

    public string Name { get; }

    public string Description { get; }

    public string Source { get; }

    [ObservableProperty]
    private bool isEnabled;

    public bool PersistedIsEnabled { get; set; }

    /// <summary>
    /// Changing IsUpdating also raises a change notice for CanToggle, so bindings to CanToggle
    /// refresh.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(CanToggle))]
    private bool isUpdating;

    public bool CanToggle => !IsUpdating;
}
