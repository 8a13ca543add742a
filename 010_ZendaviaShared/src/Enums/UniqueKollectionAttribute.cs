/*
 * Lists special collection labels, numbered from zero, with None as the default value.
 */
namespace Zendavia.Shared.Enums
{
	public enum UniqueKollectionAttribute
	{
		None,
		Featured,
		Trending,
		ZendaviaPlus
	}
}
