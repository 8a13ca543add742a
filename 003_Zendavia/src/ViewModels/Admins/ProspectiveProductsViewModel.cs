/*
 * Drives an admin screen for reviewing prospective products from two queues, external products and
 * external provider products, which Focus switches between. Picking a prospective copies its name
 * into SearchParameters, and that change starts a background game search that fills Games. Deny,
 * AcceptNew and AcceptExisting pass the selected prospective to the prospective service
 * (AcceptExisting also passes the chosen game's Id). On success they remove the item from its
 * list, clear the selection and refetch that queue only if it has become empty.
 * ProspectiveSelected and ProductSelected are computed from the selection fields, which re-notify
 * them when they change so bindings stay current.
 */
using System.Collections.ObjectModel;
using AsyncAwaitBestPractices;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Services.Admins;
using Zendavia.Models;
using Zendavia.Models.Admins;
using Zendavia.Mvvm;
using Zendavia.ViewModels.Abstractions;

namespace Zendavia.ViewModels.Admins;

public partial class ProspectiveProductsViewModel:ViewModelBase
{
    /// <summary>
    /// Names the two review queues; the screen starts on the provider queue.
    /// </summary>
    public enum PageFocus { ProspectiveExternalProducts, ProspectiveExternalProviderProducts }
    
    private readonly IProspectiveProductsService _prospectiveGamesService;
    private readonly IAdminGameService _gameService;
    
    /// <summary>
    /// Each list pages separately with six items per page; the admin game filter is used only by
    /// the game search.
    /// </summary>
    [ObservableProperty] private PaginationFilter providerPaginationFilter = new() { PageSize = 6 };
    [ObservableProperty] private PaginationFilter externalPaginationFilter = new() { PageSize = 6 };
    [ObservableProperty] private PaginationFilter adminGamePaginationFilter = new() { PageSize = 6 };

    /// <summary>
    /// Re-notifies PageFocusExternalProviderProducts, since that property is computed from Focus
    /// and has no change event of its own.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(PageFocusExternalProviderProducts))]
    private PageFocus focus = PageFocus.ProspectiveExternalProviderProducts;
    
    [ObservableProperty] private ObservableCollection<ProspectiveExternalProduct> prospectiveExternalProducts = [];
    
    /// <summary>
    /// Both selection fields re-notify ProspectiveSelected and ProductSelected, because those are
    /// computed from them.
    /// </summary>
    [ObservableProperty] 
    [NotifyPropertyChangedFor(nameof(ProspectiveSelected))]
    [NotifyPropertyChangedFor(nameof(ProductSelected))]
    private ProspectiveExternalProduct? prospectiveExternalProduct;
    
    [ObservableProperty] private ObservableCollection<ProspectiveExternalProviderProduct> prospectiveExternalProviderProducts = [];

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(ProspectiveSelected))]
    [NotifyPropertyChangedFor(nameof(ProductSelected))]
    private ProspectiveExternalProviderProduct? prospectiveExternalProviderProduct;
    
    [ObservableProperty] private ObservableCollection<AdminGame> games = [];
    
    /// <summary>
    /// Game is the existing game an accepted prospective is matched to in AcceptExisting.
    /// </summary>
    [ObservableProperty] 
    [NotifyPropertyChangedFor(nameof(ProductSelected))]
    private AdminGame? game;

    [ObservableProperty]
    private bool searchingProspectives;
    
    [ObservableProperty]
    private string prospectiveSearchParameters = string.Empty;
    
    [ObservableProperty]
    private string searchParameters = string.Empty;
    
    public ProspectiveProductsViewModel(ViewModelDeps deps, IProspectiveProductsService prospectiveProductsService, IAdminGameService gameService) : base(deps)
    {
        _prospectiveGamesService = prospectiveProductsService;
        _gameService = gameService;
    }
    
    /// <summary>
    /// Only the provider queue is loaded at start; the external queue is first fetched when
    /// SelectExternalProducts runs.
    /// </summary>
    public override async Task InitializeAsync()
    {
        await RefreshProspectiveExternalProviderProducts();
    }

    public bool PageFocusExternalProviderProducts => Focus == PageFocus.ProspectiveExternalProviderProducts;

    public bool ProspectiveSelected => ProspectiveExternalProduct != null || ProspectiveExternalProviderProduct != null;

    public bool ProductSelected => Game != null && ProspectiveSelected;
    
    #region Search

    /// <summary>
    /// Replaces the whole provider list with the search results; no pagination filter is passed.
    /// </summary>
    private async Task SearchProspectives()
    {
        var results = await _prospectiveGamesService.SearchProviderGames(ProspectiveSearchParameters);
        ProspectiveExternalProviderProducts = new ObservableCollection<ProspectiveExternalProviderProduct>(results);
    }
    
    private async Task Search()
    {
        var results = await _gameService.Search(SearchParameters, AdminGamePaginationFilter);
        Games = new ObservableCollection<AdminGame>(results);
    }
    
    /// <summary>
    /// The property setter cannot await, so the search is started without awaiting. Emptying the
    /// text starts no search and leaves the last results in place; ToggleSearch is what restores
    /// the normal page.
    /// </summary>
    partial void OnProspectiveSearchParametersChanged(string oldValue, string newValue)
    {
        if (oldValue == newValue)
            return;
        
        if (string.IsNullOrEmpty(newValue))
            return;
        
        SearchProspectives().SafeFireAndForget();
    }
    
    /// <summary>
    /// As with prospectives, clearing the game search text leaves Games as it was, so
    /// ClearProspectiveGame does not empty the game list.
    /// </summary>
    partial void OnSearchParametersChanged(string oldValue, string newValue)
    {
        if (oldValue == newValue)
            return;
        
        if (string.IsNullOrEmpty(newValue))
            return;
        
        Search().SafeFireAndForget();
    }

    #endregion
    
    #region Commands

    /// <summary>
    /// Game is cleared before the search text changes so a match picked for the previous
    /// prospective is not carried over. If the name equals the current search text, no new search
    /// runs and Games keeps its results. The provider selection is left as it is.
    /// </summary>
    [RelayCommand]
    private void SelectProspectiveExternalProduct(ProspectiveExternalProduct entity)
    {
        ProspectiveExternalProduct = entity;
        Game = null;
        
        SearchParameters = ProspectiveExternalProduct.Name;
    }
    
    [RelayCommand]
    private void SelectProspectiveExternalProviderProduct(ProspectiveExternalProviderProduct entity)
    {
        ProspectiveExternalProviderProduct = entity;
        Game = null;
        
        SearchParameters = ProspectiveExternalProviderProduct.Name;
    }

    /// <summary>
    /// Resets every selection and both search texts, but because empty text triggers no search, the
    /// loaded lists stay on screen.
    /// </summary>
    [RelayCommand]
    private void ClearProspectiveGame()
    {
        ProspectiveExternalProduct = null;
        ProspectiveExternalProviderProduct = null;
        
        Game = null;
        SearchParameters = string.Empty;
        ProspectiveSearchParameters = string.Empty;
    }
        
    [RelayCommand]
    private void ClearGame() => Game = null;

    /// <summary>
    /// A game can be chosen only once a prospective is selected, so ProductSelected being true
    /// always implies both are set.
    /// </summary>
    [RelayCommand]
    private void SelectGame(AdminGame entity)
    {
        if (!ProspectiveSelected)
        {
            return;
        }

        Game = entity;
    }
    
    /// <summary>
    /// Switching queues clears all selections. The refresh fetches only when the external list is
    /// empty, so an already loaded list is reused. If the fetch returns nothing, focus moves back
    /// to the provider queue.
    /// </summary>
    [RelayCommand]
    private async Task SelectExternalProducts()
    {
        Focus = PageFocus.ProspectiveExternalProducts;
        
        ProspectiveExternalProduct = null;
        ProspectiveExternalProviderProduct = null;
        
        Game = null;
        
        await RefreshProspectiveExternalProducts();
    }
    
    [RelayCommand]
    private async Task SelectExternalProviderProducts()
    {
        Focus = PageFocus.ProspectiveExternalProviderProducts;
        
        ProspectiveExternalProduct = null;
        ProspectiveExternalProviderProduct = null;
        
        Game = null;
        
        await RefreshProspectiveExternalProviderProducts();
    }

    /// <summary>
    /// Entering search mode only flips the flag. On cancel, the text is emptied first (which starts
    /// no search), and the list is cleared so the refresh below sees zero items and refetches the
    /// normal page.
    /// </summary>
    [RelayCommand]
    private async Task ToggleSearch()
    {
        SearchingProspectives = !SearchingProspectives;
        
        if (!SearchingProspectives) // Cancelled, reset the list
        {
            ProspectiveSearchParameters = string.Empty;
            
            ProspectiveExternalProviderProducts.Clear();
            await RefreshProspectiveExternalProviderProducts();
        }
    }

    /// <summary>
    /// When both kinds are selected, the external product takes precedence and the provider
    /// selection is left untouched. Nothing changes locally unless the service returns true.
    /// </summary>
    [RelayCommand]
    private async Task Deny()
    {
        if (ProspectiveExternalProduct != null)
        {
            if (await _prospectiveGamesService.Deny(ProspectiveExternalProduct))
                await RemoveProspectiveExternalProduct();
            return;
        }

        if (ProspectiveExternalProviderProduct == null)
            return;
        
        if (await _prospectiveGamesService.Deny(ProspectiveExternalProviderProduct))
        {
            // The item is removed and the selection cleared before refreshing, so the refresh
            // refetches only once the last item on the page is gone.
            ProspectiveExternalProviderProducts.Remove(ProspectiveExternalProviderProduct);
            ProspectiveExternalProviderProduct = null;
            await RefreshProspectiveExternalProviderProducts();
        }
    }
    
    [RelayCommand]
    private async Task AcceptNew()
    {
        if (ProspectiveExternalProduct != null)
        {
            if (await _prospectiveGamesService.AcceptNew(ProspectiveExternalProduct))
                await RemoveProspectiveExternalProduct();
            return;
        }

        if (ProspectiveExternalProviderProduct == null)
            return;

        if (await _prospectiveGamesService.AcceptNew(ProspectiveExternalProviderProduct))
        {
            ProspectiveExternalProviderProducts.Remove(ProspectiveExternalProviderProduct);
            ProspectiveExternalProviderProduct = null;
            await RefreshProspectiveExternalProviderProducts();
        }
    }
    
    /// <summary>
    /// Requires a chosen game. Its Id is what links the prospective to the existing game.
    /// </summary>
    [RelayCommand]
    private async Task AcceptExisting()
    {
        if (Game == null)
            return;

        if (ProspectiveExternalProduct != null)
        {
            if (await _prospectiveGamesService.AcceptExisting(ProspectiveExternalProduct, Game.Id))
                await RemoveProspectiveExternalProduct();
            return;
        }

        if (ProspectiveExternalProviderProduct == null)
            return;
            
        if (await _prospectiveGamesService.AcceptExisting(ProspectiveExternalProviderProduct, Game.Id))
        {
            ProspectiveExternalProviderProducts.Remove(ProspectiveExternalProviderProduct);
            ProspectiveExternalProviderProduct = null;
            await RefreshProspectiveExternalProviderProducts();
        }
    }
    
    /// <summary>
    /// The external product just accepted or denied leaves its list, as a provider product does.
    /// </summary>
    private async Task RemoveProspectiveExternalProduct()
    {
        // The null-forgiving operator relies on every caller having checked
        // ProspectiveExternalProduct for null before calling this.
        ProspectiveExternalProducts.Remove(ProspectiveExternalProduct!);
        ProspectiveExternalProduct = null;
        await RefreshProspectiveExternalProducts();
    }

    /// <summary>
    /// Does nothing when items remain, leaving Focus unchanged. For example, if the page fetch
    /// returns zero items, the provider queue is loaded and focus moves there, so the admin is not
    /// left on an empty tab. Otherwise focus is set to the external queue.
    /// </summary>
    private async Task RefreshProspectiveExternalProducts()
    {
        if (ProspectiveExternalProducts.Count == 0)
        {
            var prospectives = await _prospectiveGamesService.GetGames(ExternalPaginationFilter);
            ProspectiveExternalProducts = new ObservableCollection<ProspectiveExternalProduct>(prospectives);
            
            if (ProspectiveExternalProducts.Count == 0)
            {
                await RefreshProspectiveExternalProviderProducts();
                Focus = PageFocus.ProspectiveExternalProviderProducts;
            }
            else
            {
                Focus = PageFocus.ProspectiveExternalProducts;
            }
        }
    }
    
    /// <summary>
    /// Fetches only when the list is empty, so callers must remove or clear items first to get a
    /// new page.
    /// </summary>
    private async Task RefreshProspectiveExternalProviderProducts()
    {
        if (ProspectiveExternalProviderProducts.Count == 0)
        {
            var prospectives = await _prospectiveGamesService.GetProviderGames(ProviderPaginationFilter);
            ProspectiveExternalProviderProducts = new ObservableCollection<ProspectiveExternalProviderProduct>(prospectives);
        }
    }
    
    /// <summary>
    /// Unlike the guarded refresh methods, this always refetches and replaces the provider list,
    /// even when it still holds items. The external list is not touched.
    /// </summary>
    [RelayCommand]
    private async Task RefreshProducts()
    {
        var prospectives = await _prospectiveGamesService.GetProviderGames(ProviderPaginationFilter);
        ProspectiveExternalProviderProducts = new ObservableCollection<ProspectiveExternalProviderProduct>(prospectives);
    }

    #endregion
}
