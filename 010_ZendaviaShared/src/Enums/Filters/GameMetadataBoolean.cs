/*
 * Lists four boolean game metadata flags, numbered from zero in declared order.
 */
namespace Zendavia.Shared.Enums.Filters;

public enum GameMetadataBoolean
{
	Hidden,
	Favorite,
	Installed,
	HasMods
}
