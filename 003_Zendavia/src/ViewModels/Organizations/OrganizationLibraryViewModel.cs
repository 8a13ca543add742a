/*
 * Lists the general-library games that belong to the current organization, each wrapped in a card
 * view model built by the factory. Every reload disposes the old cards and swaps in a freshly
 * built collection, so released cards are not reused and bindings see one InventoryGames change.
 */
using CommunityToolkit.Mvvm.Input;
using Zendavia.Shared.Enums;
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;
using Zendavia.Stores;
using Zendavia.ViewModels.Abstractions;
using Zendavia.ViewModels.Library;
using Microsoft.Extensions.DependencyInjection;

using Zendavia.Services.Accounts;

namespace Zendavia.ViewModels.Organizations;

public partial class OrganizationLibraryViewModel : ViewModelBase
{
    private readonly ILibraryStore _libraryStore;
    private readonly ILibraryCardViewModelFactory _factory;

    [ObservableProperty]
    public partial ObservableCollection<LibraryCardViewModel> InventoryGames { get; set; } = [];
    
    public OrganizationLibraryViewModel(
        ViewModelDeps deps,
        [FromKeyedServices(LibraryType.General)] ILibraryStore libraryStore,
        ILibraryCardViewModelFactory factory)
        : base(deps)
    {
        _libraryStore = libraryStore;
        _factory = factory;
    }

    public override void Initialize()
    {
        try
        {
            SetIsBusy(true);
            RetrieveFilteredGames();
        }
        catch (Exception)
        {
        }
        finally
        {
            SetIsBusy(false);
        }
    }

    [RelayCommand]
    public void OpenGames()
    {
        RetrieveFilteredGames();
    }

    public void RetrieveFilteredGames()
    {
        // The old collection is dropped once the new one is assigned, so its cards are disposed
        // first.
        foreach (var card in InventoryGames)
        {
            card.Dispose();
        }

        var cards = new ObservableCollection<LibraryCardViewModel>();
        foreach (var game in _libraryStore.Games.Where(game => game.OrganizationId == Identifier))
        {
            // The card receives a lambda, so Identifier is read whenever the card calls it instead
            // of being fixed at creation.
            cards.Add(_factory.Create(LibraryType.General, _libraryStore, game, () => Identifier));
        }

        InventoryGames = cards;
    }
}
