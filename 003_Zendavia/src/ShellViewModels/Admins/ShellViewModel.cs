/*
 * Admin shell view model. After base initialization it loads notification and genre data and
 * publishes the notification counts for binding. It closes the profile popup when asked, and it
 * exposes commands that navigate to the game details and transfer pages.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.DependencyInjection;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Analytics;
using Zendavia.InternalMessages;
using Zendavia.Models;
using Zendavia.Resources;
using Zendavia.ShellViewModels.Abstractions;
using Zendavia.Services;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendavia.ShellViewModels.Admins;

public partial class ShellViewModel : ShellViewModelBase
{
    private readonly INotificationService _notificationService;
    private readonly IGamingGenreService _genreService;

    public ShellViewModel(
        INotificationService notificationService, IGamingGenreService genreService, ShellInitializationContext ctx) : base(ctx)
    {
        _notificationService = notificationService;
        _genreService = genreService;
    }

    public override async Task InitializeAsync()
    {
        await base.InitializeAsync();
        // Any load failure is swallowed, so InitializeAsync still completes. If the notification
        // load throws, NotificationCounts keeps its earlier value.
        try
        {
            await _notificationService.EnsureLoadedAsync();
            NotificationCounts = _notificationService.NotificationCounts;
            await _genreService.EnsureLoadedAsync();
        }
        catch (Exception)
        {
        }
    }

    public override void ClosePopups()
    {
        ProfileOpened = false;
    }

    /// <summary>
    /// Generates an observable NotificationCounts property. The new() default keeps it non-null
    /// before loading finishes.
    /// </summary>
    [ObservableProperty]
    private NotificationCounts notificationCounts = new();

    /// <summary>
    /// Generates GoToGameDetailsPageCommand, which takes the game id as its parameter and passes it
    /// to the page under the "GameId" key.
    /// </summary>
    [RelayCommand]
    private async Task GoToGameDetailsPage(long id)
    {
        await GoToPageAsync("GameDetailsPage", NavigationPageName.Untracked, true, new Dictionary<string, object> { { "GameId", id } }, true, false, false);
    }

    [RelayCommand]
    private async Task GoToTransferPage()
    {
        await GoToPageAsync("TransferPage", NavigationPageName.Untracked, true, new Dictionary<string, object>(), true, false, false);
    }
}
