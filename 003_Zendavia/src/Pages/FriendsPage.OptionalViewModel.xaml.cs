using System;
using Zendavia.Controls.Layout;
using Zendavia.ViewModels;
using Zendavia.Models.Users;
using Microsoft.Maui.Controls.Xaml;

namespace Zendavia.Pages;

public partial class FriendsPage : CoreContentPage
{
    /// <summary>
    /// A null view model throws ArgumentNullException before the base constructor runs, so the
    /// optional parameter is never actually usable as null.
    /// </summary>
    internal FriendsPage(FriendsViewModel? viewModel = null)
        : base(viewModel ?? throw new ArgumentNullException(nameof(viewModel)))
    {
        InitializeComponent();

        // Runs after InitializeComponent so the named views exist when looked up.
        InitializeViewModel();
    }

    private void InitializeViewModel()
    {
        if (this.ViewModel is not FriendsViewModel viewModel)
            throw new ArgumentException("Expected FriendsViewModel", nameof(ViewModel));

        // Cached data is already loaded, so the display name binding is refreshed now rather than
        // waiting for a reload.
        if (viewModel.IsInitialized)
            OnPropertyChanged(nameof(CurrentDisplayName));

        // Cache views for performance (with FindByName fallback for AOT)
        _searchSectionView = ElementHelper.FindByName<View>(this, "SearchSectionView");
        _searchResultsContainer = ElementHelper.FindByName<View>(this, "SearchResultsContainer");
    }

    protected override bool ShouldStartRefreshingOnFirstAppear()
    {
        // Only refresh if we don't have data (e.g. cold start without cache,
        // or data was evicted while the tab was suspended).
        if (this.ViewModel is FriendsViewModel { IsInitialized: true })
            return false;

        // Without initialized data, defer to the base rule for refreshing.
        return base.ShouldStartRefreshingOnFirstAppear();
    }
}
