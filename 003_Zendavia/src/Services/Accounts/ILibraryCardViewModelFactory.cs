/*
 * Builds a library card view model for one game from its library type, a library store and a
 * callback that yields a window identifier.
 */
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Shared.Enums;
using Zendavia.Stores;
using Zendavia.ViewModels.Library;
using System;

namespace Zendavia.Services.Accounts;

public interface ILibraryCardViewModelFactory
{
    LibraryCardViewModel Create(LibraryType libraryType, ILibraryStore libraryStore, InventoryGame game, Func<long> windowIdentifier);
}
