/*
 * Immutable message naming a changed game by id and its library type.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.InternalMessages.ViewModelMessages;

public class InventoryGameHasChangedMessage(long gameId, LibraryType libraryType)
{
    public LibraryType LibraryType { get; } = libraryType;

    public long GameId { get; } = gameId;
}
