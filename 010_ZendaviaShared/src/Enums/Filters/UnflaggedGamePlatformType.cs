/*
 * Lists game platform kinds, numbered from zero in declared order, so None is the default value.
 */
namespace Zendavia.Shared.Enums.Filters;

public enum UnflaggedGamePlatformType
{
	None,
	Zendavia,
	Steam,
	Epic,
	Xbox,
	GeForceNOW,
	BattleNet,
	XboxCloud,
	Battlestate,
	Riot,
	Gog,
	UbisoftConnect,
	Archived,
	UserCreated
}
