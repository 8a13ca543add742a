using NodaTime;
using NodaTime.Extensions;

namespace Zendavia.Shared.BuildingBlocks.Extensions;

public static class NodaTimeExtensions
{
    /// <summary>
    /// Creates a <see cref="DateInterval"/> from two <see cref="DateTime"/>
    /// </summary>
    /// <param name="start">Start date</param>
    /// <param name="end">End date</param>
    public static DateInterval FromDateTimes(DateTime start, DateTime end) =>
        new(start.ToLocalDateTime().Date, end.ToLocalDateTime().Date);
}
