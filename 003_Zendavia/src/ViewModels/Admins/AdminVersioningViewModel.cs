/*
 * Lets an admin pick two games from two independent, paged search lists and record the second as a
 * version of the first. Each side has its own search text, pagination filter, result collection
 * and selected game. Typing a non-empty search text resets that side to page 1 and starts a search
 * without awaiting it. Save sends both selected ids to the product service and clears the
 * selections only when the service reports success.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Models;
using Zendavia.Models.Admins;
using Zendavia.Mvvm;
using Zendavia.Services.Admins;
using Zendavia.ViewModels.Abstractions;

namespace Zendavia.ViewModels.Admins;

public partial class AdminVersioningViewModel : ViewModelBase
{
    private readonly IAdminProductService _adminProductService;
    private readonly IAdminGameService _gameService;

    /// <summary>
    /// Each side pages six results at a time; its PageNumber is changed in place by the search-text
    /// handler and reused as is by the refresh commands.
    /// </summary>
    [ObservableProperty]
    private PaginationFilter primaryProductPaginationFilter = new() { PageSize = 6 };
    
    [ObservableProperty]
    private PaginationFilter versionProductPaginationFilter = new() { PageSize = 6 };

    /// <summary>
    /// Called by the generated setter after PrimarySearchParameters changes. Clearing the text to
    /// null or empty starts no search, so the previous results stay on screen.
    /// </summary>
    partial void OnPrimarySearchParametersChanged(string? oldValue, string? newValue)
    {
        if (oldValue == newValue) { return; }
        if (string.IsNullOrEmpty(newValue))
        {
            return;
        }
        // Restarts at the first page so a new query is not shown from a page chosen for the old
        // one.
        PrimaryProductPaginationFilter.PageNumber = 1;
        // Fire-and-forget: the handler returns before the results arrive, and PrimaryGames is
        // replaced later when the search finishes.
        _ = PrimarySearch();
    }

    partial void OnVersionSearchParametersChanged(string? oldValue, string? newValue)
    {
        if (oldValue == newValue) { return; }
        if (string.IsNullOrEmpty(newValue))
        {
            return;
        }
        VersionProductPaginationFilter.PageNumber = 1;
        _ = VersionSearch();
    }

    [ObservableProperty]
    private string? primarySearchParameters;
    [ObservableProperty]
    private string? versionSearchParameters;

    [ObservableProperty]
    private ObservableCollection<AdminGame> primaryGames = [];
    [ObservableProperty]
    private ObservableCollection<AdminGame> versionGames = [];


    /// <summary>
    /// The attributes re-raise change notifications for the computed flags below, which have no
    /// setters of their own.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(PrimarySelected))]
    [NotifyPropertyChangedFor(nameof(BothSelected))]
    private AdminGame? selectedPrimary;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(VersionSelected))]
    [NotifyPropertyChangedFor(nameof(BothSelected))]
    private AdminGame? selectedVersion;
    public bool PrimarySelected => SelectedPrimary is not null;
    public bool VersionSelected => SelectedVersion is not null;
    /// <summary>
    /// The null-forgiving operators are reached only after both checks pass. Picking the same game
    /// on both sides makes both flags true but this one false.
    /// </summary>
    public bool BothSelected => PrimarySelected && VersionSelected && SelectedPrimary!.Id != SelectedVersion!.Id;
    

    public AdminVersioningViewModel(ViewModelDeps deps, IAdminProductService adminProductService, IAdminGameService gameService) : base(deps)
    {
        _adminProductService = adminProductService;
        _gameService = gameService;
    }

    private async Task PrimarySearch()
    {
        if (PrimarySearchParameters is null) { return; }

        List<AdminGame> results = await _gameService.Search(PrimarySearchParameters, PrimaryProductPaginationFilter);
        
        // Assigns a new collection rather than editing the old one, so the generated setter
        // notifies bound views.
        PrimaryGames = new ObservableCollection<AdminGame>(results);
    }
    
    private async Task VersionSearch()
    {
        if (VersionSearchParameters is null) { return; }

        List<AdminGame> results = await _gameService.Search(VersionSearchParameters, VersionProductPaginationFilter);
        
        VersionGames = new ObservableCollection<AdminGame>(results);
    }
    
    [RelayCommand]
    private void ClearPrimary() => SelectedPrimary = null;

    [RelayCommand]
    private void ClearVersion() => SelectedVersion = null;

    [RelayCommand]
    private void SelectPrimary(AdminGame entity) => SelectedPrimary = entity;

    [RelayCommand]
    private void SelectVersion(AdminGame entity) => SelectedVersion = entity;

    [RelayCommand]
    private void Cancel()
    {
        SelectedPrimary = null;
        SelectedVersion = null;
    }
    
    [RelayCommand]
    private async Task Save()
    {
        if (SelectedPrimary is not null && SelectedVersion is not null)
        {
            // On false both selections are kept, so the admin can retry without picking again.
            bool versioned = await _adminProductService.AssignProductAsVersionOfOtherProduct(SelectedPrimary.Id, SelectedVersion.Id);

            if (versioned) { Cancel(); }
        }
    }

    [RelayCommand]
    private async Task RefreshPrimary()
    {
        if (PrimarySearchParameters is null)
        {
            return;
        }

        List<AdminGame> results = await _gameService.Search(PrimarySearchParameters, PrimaryProductPaginationFilter);
        
        PrimaryGames = new ObservableCollection<AdminGame>(results);
    }
    
    [RelayCommand]
    private async Task RefreshVersion()
    {
        if (VersionSearchParameters is null)
        {
            return;
        }

        List<AdminGame> results = await _gameService.Search(VersionSearchParameters, VersionProductPaginationFilter);
        
        VersionGames = new ObservableCollection<AdminGame>(results);
    }
}
