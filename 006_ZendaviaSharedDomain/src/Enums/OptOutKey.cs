/*
 * Opt-out keys, each for a feature-area help item; JSON uses the names, so renaming a member
 * changes what is written and read.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Domain.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum OptOutKey
{
    AiChatHelp = 1,
    BookmarksHelp = 2,
    GameDetailsHelp = 3,
    HubHelp = 4,
    KollectionsHelp = 5,
    LibraryHelp = 6,
    PartnerAppsHelp = 7,
    StreamingLibraryHelp = 8,
    LocalLibraryHelp = 9,
    SkinsHelp = 10
}
