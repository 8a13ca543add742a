/*
 * Message naming which library type should be reloaded; the property stays settable.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.InternalMessages.ViewModelMessages;

public class LibraryToBeReloadedMessage
{
    public LibraryToBeReloadedMessage(LibraryType libraryType) => LibraryType = libraryType;

    public LibraryType LibraryType { get; set; }
}
