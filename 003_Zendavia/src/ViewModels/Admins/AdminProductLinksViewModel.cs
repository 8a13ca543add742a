/*
 * Lets an admin find a game by search text, pick it, and manage its storefront links through
 * create, edit and delete panels. Changing the search text starts a game search, and picking a
 * game reloads that game's links from the link service. Both reloads capture their input before
 * awaiting, then apply results on the main thread only if that input is still current. Each
 * create, save and delete calls the service with the active game's id before updating the local
 * list.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Maui.Core.Extensions;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Models;
using Zendavia.Models.Admins;
using Zendavia.Models.Admins.ProductLinks;
using Zendavia.Mvvm;
using Zendavia.Services.Admins;
using Zendavia.Shared.Constants;
using Zendavia.ViewModels.Abstractions;
using Microsoft.Maui.ApplicationModel;

namespace Zendavia.ViewModels.Admins;

public partial class AdminProductLinksViewModel : ViewModelBase
{
    private readonly IAdminProductLinkService _service;
    private readonly IAdminGameService _gameService;

    public AdminProductLinksViewModel(ViewModelDeps deps, IAdminProductLinkService service, IAdminGameService gameService) : base(deps)
    {
        _service = service;
        _gameService = gameService;
    }

    /// <summary>
    /// Each change starts a new game search through OnSearchStringChanged.
    /// </summary>
    [ObservableProperty] private string searchString = string.Empty;

    public bool HasActiveGame => ActiveGame is not null;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(HasActiveGame))]
    private AdminGameSummary? activeGame;

    [ObservableProperty] private ObservableCollection<AdminGameSummary> activeGames = [];

    [RelayCommand]
    private void SelectGame(AdminGameSummary game) => ActiveGame = game;

    [ObservableProperty] private AdminProductLink? activeLink;
    [ObservableProperty] private ObservableCollection<AdminProductLink> activeLinks = [];

    [ObservableProperty]
    private ObservableCollection<string> unusedTypes = [];

    [ObservableProperty]
    private string? selectedType;

    [ObservableProperty]
    private string? newUrl;

    /// <summary>
    /// Holds the link's URL as it was when editing began, so CancelEditLink can put it back.
    /// </summary>
    string? cachedUrl;

    [ObservableProperty]
    private bool creating;

    [ObservableProperty]
    private bool editing;

    [RelayCommand]
    private void CreateNewLink()
    {
        // Offers only storefront types that no current link uses. For example, if GetAll yields
        // three types and one is already linked, two remain.
        UnusedTypes = GameStorefrontTypes.GetAll()
            .Where(a => !ActiveLinks.Any(b => b.Type == a))
            .ToObservableCollection();

        // This is null when every type is taken, and SaveNewLink then returns without saving.
        SelectedType = UnusedTypes.FirstOrDefault();
        NewUrl = null;
        Creating = true;
    }

    [RelayCommand]
    private async Task SaveNewLink()
    {
        if (SelectedType is null || ActiveGame is null)
            return;

        var link = new AdminProductLink
        {
            Type = SelectedType,
            Url = NewUrl
        };

        // The link is added only when the service returns a non-null result, but the create panel
        // closes either way.
        var r = await _service.Create(ActiveGame.Id, link);
        if (r is not null)
            ActiveLinks.Add(r);

        Creating = false;
    }

    [RelayCommand]
    private void CancelNewLink() => Creating = false;

    [RelayCommand]
    private void EditLink(AdminProductLink link)
    {
        ActiveLink = link;

        SelectedType = link.Type;
        cachedUrl = link.Url;
        NewUrl = link.Url;
        Editing = true;
    }

    [RelayCommand]
    private async Task SaveEditLink()
    {
        if (ActiveGame is null || ActiveLink is null)
            return;

        // Writes the URL into the link object held in ActiveLinks before the update call, so the
        // list shows the new value.
        ActiveLink.Url = NewUrl;
        await _service.Update(ActiveGame.Id, ActiveLink.Id, ActiveLink);
        Editing = false;
    }

    [RelayCommand]
    private void CancelEditLink()
    {
        if (ActiveLink is not null)
            ActiveLink.Url = cachedUrl;

        Editing = false;
    }

    [RelayCommand]
    private async Task DeleteLink(AdminProductLink link)
    {
        if (ActiveGame is null)
            return;

        // The link is removed locally only when the service reports success.
        if (await _service.Delete(ActiveGame.Id, link.Id))
            ActiveLinks.Remove(link);
    }

    /// <summary>
    /// Sets the page size sent with each game search.
    /// </summary>
    [ObservableProperty] Zendavia.Models.PaginationFilter filter = new() { PageSize = 10 };

    private async Task RefreshLinks()
    {
        // Captures the game so that a response arriving after the selection has changed is
        // dropped, not shown under another game.
        var game = ActiveGame;
        if (game is null)
            return;

        var r = await _service.GetAll(game.Id);
        await MainThread.InvokeOnMainThreadAsync(() =>
        {
            if (!ReferenceEquals(ActiveGame, game))
                return;

            ActiveLinks = new ObservableCollection<AdminProductLink>(r);
        });
    }

    private async Task RefreshGameSearch()
    {
        // Empty or whitespace text leaves the previous results in place.
        if (string.IsNullOrWhiteSpace(SearchString))
            return;

        var search = SearchString;
        var r = await _gameService.SearchSummary(search, Filter);
        await MainThread.InvokeOnMainThreadAsync(() =>
        {
            // Discards results from an older query if the text changed during the await.
            if (search != SearchString)
                return;

            ActiveGames = new ObservableCollection<AdminGameSummary>(r);
        });
    }

    partial void OnSearchStringChanged(string value)
    {
        // This call is not awaited, so results land later from RefreshGameSearch.
        RefreshGameSearch();
    }

    partial void OnActiveGameChanged(AdminGameSummary? value)
    {
        // Clearing the selection empties the links without calling the service.
        if (ActiveGame is null)
        {
            ActiveLinks = [];
            ActiveLink = null;
            return;
        }

        RefreshLinks();
    }
}
