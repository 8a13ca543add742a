using System;

namespace Zendavia.Shared.Contracts.Games.Mobile;

/// <summary>
/// User's preference for a mobile game (e.g. bookmark state).
/// </summary>
public sealed record MobileGamePreferenceResponse(
	Guid MobileGameId,

	string Store,

	string ExternalId,

	bool Bookmarked
);
