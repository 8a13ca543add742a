/*
 * Filter section that lists the account's subscription services as toggleable items, where
 * toggling an item changes the actual subscription. InitializeAsync fills the items, one per
 * service, and checks the active ones. A toggle asks for confirmation and calls the service to
 * activate or deactivate. It flips the item's check only on success, then refreshes the library
 * and raises the LibraryRefresh action. IsBusy blocks a second toggle while one is in flight.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Enums;
using Zendavia.Filtering;
using Zendavia.Models.Selectables;
using Zendavia.Models.Selectables.Filtering;
using Zendavia.Mvvm;
using Zendavia.Resources.Strings;
using Zendavia.Services;
using Zendavia.Services.Accounts;
using Zendavia.Stores;
using Microsoft.Extensions.Logging;

namespace Zendavia.ViewModels.Library;

public partial class SubscriptionServiceViewModelSection
    : LibraryFilterViewModelSection,
        IActionSection,
        IAsyncInitializableSection
{
    public override LibraryFilterSectionType SectionType =>
        LibraryFilterSectionType.Subscription;
    public override string Title => Strings.Common_Items_Subscriptions;

    public static class ActionKeys
    {
        /// <summary>
        /// nameof makes the key's value the literal text LibraryRefresh.
        /// </summary>
        public const string LibraryRefresh = nameof(LibraryRefresh);
    }

    private readonly IGameSubscriptionServiceService _subscriptionService;
    private readonly IAlertService _alertService;
    private readonly ILibraryStore _libraryStore;

    [ObservableProperty]
    private bool _isBusy;

    public SubscriptionServiceViewModelSection(
        ViewModelDeps deps,
        Action<LibraryFilterViewModelSection> selectSection,
        Action filterChanged,
        IGameSubscriptionServiceService subscriptionService,
        IAlertService alertService,
        ILibraryStore libraryStore
    )
        : base(deps, selectSection, filterChanged)
    {
        _subscriptionService = subscriptionService;
        _alertService = alertService;
        _libraryStore = libraryStore;
    }

    public async Task InitializeAsync()
    {
        var services =
            await _subscriptionService.GetAccountSubscriptionServices();
        foreach (var service in services)
        {
            AddItem(
                new SelectableSubscriptionItem
                {
                    SubscriptionServiceId = service.Id,
                    Text = service.DisplayName,
                    IsSelected = service.Active,
                }
            );
        }
    }

    public async Task HandleItemToggledAsync(SelectableItemBase item)
    {
        // Ignored while a previous toggle is still running, and for items that are not
        // subscription items.
        if (IsBusy || item is not SelectableSubscriptionItem subItem)
            return;

        // IsSelected still holds the state before the toggle. A checked item therefore gets the
        // remove-games prompt and an unchecked one gets the add-games prompt, each filled with the
        // service's name.
        var message = string.Format(
            subItem.IsSelected
                ? Strings.Common_Filters_LibrarySections_RemoveGamesFmt
                : Strings.Common_Filters_LibrarySections_AddGamesFmt,
            subItem.Text
        );
        if (
            !await _alertService.ShowConfirmationAsync(
                Strings.Common_Actions_Alert,
                message
            )
        )
            return;
        // Set only after the user confirms; declining returns earlier and leaves IsBusy unchanged.
        IsBusy = true;

        try
        {
            // Captured before the call so that the log, the new check state and the action all use
            // the pre-toggle state.
            var deactivating = subItem.IsSelected;
            try
            {
                if (deactivating)
                {
                    await _subscriptionService.DeactivateSubscription(
                        subItem.SubscriptionServiceId
                    );
                }
                else
                {
                    await _subscriptionService.UpsertSubscription(
                        subItem.SubscriptionServiceId
                    );
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(
                    ex,
                    "Failed to {Action} subscription {SubscriptionServiceId}",
                    deactivating ? "deactivate" : "activate",
                    subItem.SubscriptionServiceId
                );
                await _alertService.ShowAlertAsync(
                    Strings.Common_Errors_Error,
                    Strings.Common_Filters_LibrarySections_CouldNotUpdateSub
                );
                // After a failed call the item keeps its old check, no refresh runs and no action
                // is raised. The finally block still clears IsBusy.
                return;
            }

            // Flipped only once the service call succeeds, so the check matches the stored
            // subscription.
            subItem.IsSelected = !deactivating;

            try
            {
                await _libraryStore.RefreshLibrary();
            }
            catch (Exception ex)
            {
                Logger.LogError(
                    ex,
                    "Subscription {SubscriptionServiceId} was updated but the library refresh failed",
                    subItem.SubscriptionServiceId
                );
                await _alertService.ShowAlertAsync(
                    Strings.Common_Filters_LibrarySections_LibraryNotRefreshed,
                    Strings.Common_Filters_LibrarySections_SubWorkedLibraryFailed
                );
            }

            // Raised even when the refresh failed, because the subscription change itself has
            // already been saved.
            RaiseActionCompleted(ActionKeys.LibraryRefresh);
        }
        finally
        {
            IsBusy = false;
        }
    }
}
