/*
 * Describes a game found through a desktop launcher: its installation id, display name, install
 * state and progress, platform, and local artwork and file paths. The platform is mapped to an
 * internal source name, which in turn picks the library icon image.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Zendavia.Mvvm;
using Zendavia.Resources.Strings;
using Zendavia.Shared.Enums;
using Zendavia.Shared.Enums.Filters;
using UnflaggedGamePlatformType = Zendavia.Shared.Enums.Filters.UnflaggedGamePlatformType;
using Zendavia.Shared.Constants;

namespace Zendavia.Models.Launchers;

public class LauncherGame : IZendaviaEntity
{
	/// <summary>
	/// Keys must match the internal names returned for each platform; a platform whose name has no
	/// entry gets a null icon.
	/// </summary>
	private static readonly Dictionary<string, string> _libraryIcons = new()
	{
		{ "Epic", "epic_icon_premium.png" },
		{ "GeForceNOW", "geforce_now_icon_premium.png" },
		{ "Zendavia", "solrelio_icon.png" },
		{ "Steam", "steam_icon_premium.png" },
		{ "Xbox", "xbox_icon_premium.png" },
		{ "XboxCloud", "xbox_cloud_icon_premium.png" },
		{ "Battlestate", "battlestate_games_icon_premium.png" },
		{ "Riot", "riot_games_icon_premium.png" },
		{ "Gog", "gog_galaxy_icon_premium.png" },
		{ "UbisoftConnect", "ubisoft_connect_icon_premium.png" }
	};

	private string? _name;

	public long Id { get; set; }
	
	/// <summary>
	/// An installation id or appid depending on launcher
	/// </summary>
	public required string InstallationId { get; init; }
	
	/// <summary>
	/// An unset or null name reads back as the localised unknown-name string, and setting null
	/// restores that fallback.
	/// </summary>
	public string Name
	{
		get => _name ?? Strings.Common_Misc_UnknownName;
		set => _name = value;
	}
	
	public InstallStatus InstallStatus { get; set; }

	/// <summary>
	/// If game is being installed, gets progress as a 0.00-1.00 ratio.
	/// Should be ignored unless <see cref="Models.Steam.SteamAppStateFlags.HasUpdateStarted"/> is set.
	/// </summary>
	public double? InstallProgress { get; set; }

	public UnflaggedGamePlatformType Platform { get; set; }

	public string ProductSourceString => ProductSourceTypes.UnflaggedPlatformEnumToInternalName(Platform);
	/// <summary>
	/// Looks up the icon by internal source name, e.g. a platform mapping to "Steam" yields
	/// steam_icon_premium.png, while an unmapped name yields null.
	/// </summary>
	public string? LibraryIconImageSource
		=> _libraryIcons.TryGetValue(ProductSourceString, out string? value) ? value : null;

	public string? CoverFilePath { get; set; }
	public string? BackgroundFilePath { get; set; }
	public string? BackgroundTitleCardFilePath { get; set; }
	public string? IconFilePath { get; set; }

	public string? FilePath { get; set; }
}
