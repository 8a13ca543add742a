/*
 * Presents one kollection and wraps each of its games in a DetailedKollectionGameViewModel,
 * handing over the shell management service as the game's navigation service. Its explore command
 * records this kollection in the static Instance, broadcasts a KollectionSelectedMessage through
 * the messenger and then opens the kollection shell window. Disposing disposes each game view
 * model.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Zendavia.InternalMessages.ViewModelMessages;
using Zendavia.Models.Kollections;
using Zendavia.Mvvm;
using Zendavia.Services.StateManagement;
using Zendavia.Shells.Kollection;
using Zendavia.StateManagement;
using Zendavia.Windowing;
using Microsoft.Maui.Graphics;
using Zendavia.Data.Constants;

namespace Zendavia.ViewModels.Kollections;

public partial class DetailedKollectionViewModel : ZendaviaViewModel, INavigationOwner
{
    /// <summary>
    /// Shared by all instances. It holds whichever kollection last ran the explore command and is
    /// not cleared when that view model is disposed.
    /// </summary>
    public static DetailedKollectionViewModel? Instance;

    private readonly Kollection _kollection;
    private readonly IShellManagementService _shellManagementService;

    public DetailedKollectionViewModel(
        ViewModelDeps deps,
        Kollection kollection,
        IShellManagementService shellManagementService,
        IMediaPlaybackService mediaPlaybackService
    )
        : base(deps)
    {
        _kollection = kollection;
        _shellManagementService = shellManagementService;

        Games = new(
            kollection.Games.Select(game => new DetailedKollectionGameViewModel(
                deps,
                game,
                mediaPlaybackService,
                shellManagementService
            ))
        );
    }

    // ── Identity ──────────────────────────────────────────────────────────
    public string Name => _kollection.Name;
    public long SortOrder => _kollection.SortOrder;
    public long Variant => _kollection.Variant;
    public bool IsSpecialCard => _kollection.IsSpecialCard;

    public ObservableCollection<DetailedKollectionGameViewModel> Games { get; }

    [RelayCommand]
    private void NavigateToKollectionExplore()
    {
        // Instance and the message are set before OpenShell runs, so both already point at this
        // kollection while the new window is created.
        Instance = this;
        Deps.Messenger.Send(new KollectionSelectedMessage(this));
        _shellManagementService.OpenShell<AppShell>(WindowIdentifiers.Kollection, ZendaviaWindowType.Kollection);
    }

    // ── Dispose ───────────────────────────────────────────────────────────
    protected override void Dispose(bool disposing)
    {
        if (disposing)
            foreach (var game in Games)
                game.Dispose();
        base.Dispose(disposing);
    }
}
