/*
 * Loads the admin feature flags from the service and lets an admin switch each one on or off.
 * Refresh swaps in a new collection of wrapped flags and shows a loading state while it runs.
 * ToggleFeatureFlag treats a flag's IsEnabled as the requested value and PersistedIsEnabled as the
 * last value the service accepted, and it rolls IsEnabled back when a save fails or throws.
 */
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Models.Admins;
using Zendavia.Mvvm;
using Zendavia.Services;
using Zendavia.Services.Admins;
using Zendavia.ViewModels.Abstractions;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace Zendavia.ViewModels.Admins;

public partial class AdminFeatureFlagsViewModel : ViewModelBase
{
    readonly IAdminFeatureFlagsService _featureFlagService;

    /// <summary>
    /// Replaced as a whole on each refresh, so the generated setter raises a change notification
    /// and bindings pick up the new list.
    /// </summary>
    [ObservableProperty]
    public partial ObservableCollection<AdminFeatureFlag> FeatureFlags { get; set; } = new();

    [ObservableProperty]
    public partial bool IsLoading { get; set; }

    public AdminFeatureFlagsViewModel(ViewModelDeps deps, IAdminFeatureFlagsService featureFlagService) : base(deps)
    {
        _featureFlagService = featureFlagService;
    }

    public override async Task InitializeAsync()
    {
        await Refresh();
    }

    [RelayCommand]
    async Task Refresh()
    {
        // If the service throws, finally still clears IsLoading, the exception reaches the caller,
        // and FeatureFlags keeps its old contents.
        IsLoading = true;
        try
        {
            var flags = await _featureFlagService.GetFeatureFlagsAsync();

            FeatureFlags = new ObservableCollection<AdminFeatureFlag>(
                flags.Select(flag => new AdminFeatureFlag(flag)));
        }
        finally
        {
            IsLoading = false;
        }
    }

    /// <summary>
    /// Concurrent runs let different flags save at once, and the per-flag IsUpdating check drops
    /// repeat toggles on a flag that is still saving.
    /// </summary>
    [RelayCommand(AllowConcurrentExecutions = true)]
    async Task ToggleFeatureFlag(AdminFeatureFlag featureFlag)
    {
        if (featureFlag is null || featureFlag.IsUpdating)
        {
            return;
        }

        bool desiredState = featureFlag.IsEnabled;
        // No call is made when the requested state already matches the saved one, for example
        // after a rollback sets IsEnabled back.
        if (desiredState == featureFlag.PersistedIsEnabled)
        {
            return;
        }

        featureFlag.IsUpdating = true;
        try
        {
            bool succeeded = await _featureFlagService.SetFeatureFlagAsync(featureFlag.Name, desiredState);
            if (succeeded)
            {
                featureFlag.PersistedIsEnabled = desiredState;
                return;
            }

            // A false result puts the switch back to the saved value, without logging.
            featureFlag.IsEnabled = featureFlag.PersistedIsEnabled;
        }
        catch (Exception ex)
        {
            featureFlag.IsEnabled = featureFlag.PersistedIsEnabled;
            Logger.LogError(ex, "Failed to update feature flag {FeatureFlagName} to {IsEnabled}", featureFlag.Name, desiredState);
        }
        finally
        {
            featureFlag.IsUpdating = false;
        }
    }
}
