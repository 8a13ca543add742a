/*
 * Loads skin priority records from the admin service into an observable list, sorted by priority
 * descending and then by Id, and lets an admin save one row's priority and date window. Both
 * commands share the IsLoading flag, so a refresh or save started while another is running returns
 * at once. Save checks the row's text and dates, skips the service call when nothing differs from
 * the persisted values, and after an update reorders the existing list in place instead of
 * reloading it. Load errors go to ErrorMessage; save errors go to the row's own message.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Models.Admins;
using Zendavia.Mvvm;
using Zendavia.Services.Admins;
using Zendavia.ViewModels.Abstractions;
using Microsoft.Extensions.Logging;

namespace Zendavia.ViewModels.Admins;

public partial class AdminSolrelioSkinPrioritiesViewModel(
    ViewModelDeps deps,
    IAdminSolrelioSkinService service
) : ViewModelBase(deps)
{
    public override Task InitializeAsync()
    {
        return Refresh();
    }

    [ObservableProperty]
    public partial ObservableCollection<AdminSolrelioSkinPriority> Skins { get; set; } = [];

    [ObservableProperty]
    public partial bool IsLoading { get; set; }

    [ObservableProperty]
    public partial string ErrorMessage { get; set; } = string.Empty;

    [RelayCommand]
    private async Task Refresh()
    {
        if (IsLoading)
            return;

        IsLoading = true;
        ErrorMessage = string.Empty;

        try
        {
            var skins = await service.GetAllAsync();
            // The collection is replaced as a whole. Breaking priority ties by Id keeps the order
            // stable across refreshes.
            Skins =
            [
                .. skins
                    .OrderByDescending((s) => s.Priority)
                    .ThenBy((s) => s.Id)
                    .Select((s) => new AdminSolrelioSkinPriority(s)),
            ];
        }
        catch (Exception ex)
        {
            ErrorMessage = "Could not load skins. Try Refresh again.";
            Logger.LogError(ex, "Failed to load skin priorities");
        }
        finally
        {
            IsLoading = false;
        }
    }

    [RelayCommand]
    private async Task Save(AdminSolrelioSkinPriority? skin)
    {
        if (skin is null || IsLoading)
            return;

        skin.ErrorMessage = string.Empty;
        // NumberStyles.Integer allows surrounding whitespace and a leading sign but no group
        // separators, so " -5 " parses and "1,000" fails.
        if (
            !long.TryParse(
                skin.PriorityText,
                System.Globalization.NumberStyles.Integer,
                System.Globalization.CultureInfo.InvariantCulture,
                out var priority
            )
        )
        {
            skin.ErrorMessage = "Enter a whole number within the Int64 range.";
            return;
        }

        var startUtc = skin.GetStartDateUtc();
        var endUtc = skin.GetEndDateUtc();
        // Equal start and end dates are rejected too.
        if (endUtc <= startUtc)
        {
            skin.ErrorMessage = "End date must be after start date.";
            return;
        }

        // Ticks and Kind are compared separately because DateTime equality ignores Kind.
        if (
            priority == skin.PersistedPriority
            && startUtc.Ticks == skin.PersistedStartDate.Ticks
            && startUtc.Kind == skin.PersistedStartDate.Kind
            && endUtc.Ticks == skin.PersistedEndDate.Ticks
            && endUtc.Kind == skin.PersistedEndDate.Kind
        )
        {
            return;
        }

        IsLoading = true;

        try
        {
            var saved = await service.UpdateSettingsAsync(
                skin.Id,
                priority,
                startUtc,
                endUtc
            );
            skin.ApplySavedSettings(saved);

            // Sorting by PersistedPriority, not the typed text, means unsaved edits in other rows
            // don't move them.
            var sorted = Skins
                .OrderByDescending((s) => s.PersistedPriority)
                .ThenBy((s) => s.Id)
                .ToList();
            // Rows are moved rather than rebuilt, so other rows keep their unsaved input. If the
            // saved row climbs from index 3 to 0, the first pass moves it to 0 and the rest
            // already match.
            for (var i = 0; i < sorted.Count; i++)
            {
                var currentIndex = Skins.IndexOf(sorted[i]);
                if (currentIndex != i)
                    Skins.Move(currentIndex, i);
            }
        }
        catch (Exception ex)
        {
            skin.ErrorMessage =
                "Could not save. Your entry is kept; retry or Refresh to reload.";
            Logger.LogError(ex, "Failed to save settings for skin {SkinId}", skin.Id);
        }
        finally
        {
            IsLoading = false;
        }
    }
}
