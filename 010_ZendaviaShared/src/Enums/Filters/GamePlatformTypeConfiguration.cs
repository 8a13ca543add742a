namespace Zendavia.Shared.Enums.Filters;

/// <summary>
/// Groups of <see cref="UnflaggedGamePlatformType"/> members used by the library filters.
/// </summary>
public static class GamePlatformTypeConfiguration
{
	/// <summary>
	/// The platforms a game can come from, in enum order; None, Archived and UserCreated are not among them.
	/// </summary>
	public static readonly IReadOnlyList<UnflaggedGamePlatformType> RegularPlatforms =
	[
		UnflaggedGamePlatformType.Zendavia,
		UnflaggedGamePlatformType.Steam,
		UnflaggedGamePlatformType.Epic,
		UnflaggedGamePlatformType.Xbox,
		UnflaggedGamePlatformType.GeForceNOW,
		UnflaggedGamePlatformType.BattleNet,
		UnflaggedGamePlatformType.XboxCloud,
		UnflaggedGamePlatformType.Battlestate,
		UnflaggedGamePlatformType.Riot,
		UnflaggedGamePlatformType.Gog,
		UnflaggedGamePlatformType.UbisoftConnect
	];
}
