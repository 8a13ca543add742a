/*
 * Source of a data record; Unknown is 1, so 0 is not a defined source.
 */
namespace Zendavia.Shared.Domain.Enums.EntityIds;

public enum DataSourceId
{
    Unknown = 1,
    Zendavia = 2,
    User = 3,
    Gameopedia = 4,
    Igdb = 5
}
