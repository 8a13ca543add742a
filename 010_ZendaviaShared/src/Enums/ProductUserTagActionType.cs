/*
 * Tag actions numbered 0 to 2, with ToggleWishlist as the default.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum ProductUserTagActionType
{
    ToggleWishlist = 0,
    ToggleBookmark,
    ToggleHidden
}
