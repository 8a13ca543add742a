using System.Text.Json.Serialization;

namespace Zendavia.Shared.Contracts.Games.Mobile;

/// <summary>
/// Request to set or update the current user's preference for a mobile game.
/// </summary>
public sealed record SetMobileGamePreferenceRequest(
	[property: JsonRequired]
	bool Bookmarked
);
