/*
 * Loads the user's kollections, wraps each in a DetailedKollectionViewModel, and exposes them as
 * Items for carousels laid out by ViewConfigs. InitializeAsync fetches from IKollectionService,
 * enables each game's preview only if the session allows its rating, replaces Items in one
 * assignment, and then disposes the replaced view models. Every card template binds its mute flag
 * two-way to IsMediaMuted, so all cards share one mute state, which starts muted.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Controls;
using Zendavia.Mvvm;
using Zendavia.Services.Accounts;
using Zendavia.Services.StateManagement;
using Zendavia.StateManagement;
using Zendavia.ViewModels.Abstractions;
using Zendavia.ViewModels.Kollections;
using Microsoft.Maui.Controls;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace Zendavia.ViewModels;

public partial class KollectionViewModel : ViewModelBase, INavigationOwner
{
    readonly IKollectionService _kollectionService;
    readonly IUserSession _userSession;
    readonly IShellManagementService _shellManagementService;
    readonly IMediaPlaybackService _mediaPlaybackService;

    [ObservableProperty]
    public partial ObservableCollection<DetailedKollectionViewModel> Items { get; set; } = new();

    [ObservableProperty]
    public partial bool IsMediaMuted { get; set; } = true;

    /// <summary>
    /// Maps a key to carousel settings: key 0 gives 240x135 cards with five visible and spacing 6,
    /// and key 1 gives larger 300x199 cards with four visible.
    /// </summary>
    public Dictionary<long, SlidingCarouselViewConfig> ViewConfigs { get; set; }

    public KollectionViewModel(ViewModelDeps deps, IKollectionService kollectionService, IUserSession userSession, IShellManagementService shellManagementService, IMediaPlaybackService mediaPlaybackService) : base(deps)
    {
        _kollectionService = kollectionService;
        _userSession = userSession;
        _shellManagementService = shellManagementService;
        _mediaPlaybackService = mediaPlaybackService;

        // Define what kinds of kollections should be displayed
        ViewConfigs = new()
        {
            { 0, new() {
                ItemTemplate = new DataTemplate(() =>
                {
                    var card = new BaseKollectionCard
                    {
                        PointerVisibleBehavior = SplitFocusContentButton.OverlayVisibleBehavior.ServiceCall
                    };
                    // This path resolves against each card's own binding context, which is the
                    // per-game flag set in InitializeAsync.
                    card.SetBinding(GameMediaCore.IsPreviewEnabledProperty, new Binding("IsPreviewEnabled"));
                    // The source is this view model, not the card's item, so toggling mute on one
                    // card writes IsMediaMuted and propagates to every other card.
                    card.SetBinding(GameMediaCore.SharedIsMutedProperty, new Binding(nameof(IsMediaMuted), BindingMode.TwoWay, source: this));
                    return card;
                }),
                LeftHeaderTemplate = new BaseKollectionTitleRow(),
                ItemHeight = 135,
                ItemWidth = 240,
                VisibleCount = 5,
                ItemSpacing = 6
            } },
            { 1, new() {
                ItemTemplate = new DataTemplate(() =>
                {
                    var card = new SpecialKollectionCard
                    {
                        PointerVisibleBehavior = SplitFocusContentButton.OverlayVisibleBehavior.ServiceCall
                    };
                    card.SetBinding(GameMediaCore.IsPreviewEnabledProperty, new Binding("IsPreviewEnabled"));
                    card.SetBinding(GameMediaCore.SharedIsMutedProperty, new Binding(nameof(IsMediaMuted), BindingMode.TwoWay, source: this));
                    return card;
                }),
                LeftHeaderTemplate = new BaseKollectionTitleRow(),
                ItemHeight = 199,
                ItemWidth = 300,
                VisibleCount = 4
            } }
        };
    }

    public override async Task InitializeAsync()
    {
        // Builds the complete new collection before it is assigned, so bindings never see a
        // half-filled Items.
        var temp = new ObservableCollection<DetailedKollectionViewModel>((await _kollectionService.Get()).Select(k => new DetailedKollectionViewModel(Deps, k, _shellManagementService, _mediaPlaybackService)));

        foreach (var kollection in temp)
        {
            foreach (var game in kollection.Games)
            {
                game.IsPreviewEnabled = CheckRatingAllowed(game);
            }
        }

        // Items is replaced first and the old items are disposed afterwards, so bound views move
        // to the new list before the old view models are torn down; on the first call the old
        // collection is the empty initial one.
        var old = Items;
        Items = temp;
        foreach (var item in old)
        {
            item.Dispose();
        }
    }

    bool CheckRatingAllowed(DetailedKollectionGameViewModel game)
        => _userSession.IsRatingAllowed(game.Rating?.Id ?? 0);
}
