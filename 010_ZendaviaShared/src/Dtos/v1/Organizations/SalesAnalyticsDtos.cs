/*
 * Shapes for sales analytics: per-date revenue and refund points, a time range with granularity,
 * per-game summaries and revenue by sellable type. An overview gathers the lists together with
 * current and previous totals so the two periods can be compared.
 */
namespace Zendavia.Shared.Dtos.v1.Organizations;

public class SalesAnalyticsRevenueEntryDto
{
    public DateTime DateGroup { get; set; }
    public decimal Revenue { get; set; }
}

public class SalesAnalyticsRefundEntryDto
{
    public DateTime DateGroup { get; set; }
    /// <summary>
    /// Refunds is a long count, while Revenue in the sibling entry is a decimal amount.
    /// </summary>
    public long Refunds { get; set; }
}

public class SalesAnalyticsTimeRangeInfo
{
    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
    /// <summary>
    /// Granularity is a plain int, and its unit is not fixed by this type.
    /// </summary>
    public int Granularity { get; set; }
}

public class SalesAnalyticsGameSummaryDto
{
    public long GameId { get; set; }
    public required string Name { get; set; }
    /// <summary>
    /// Refund requests and the six unit counts below are integers, split by sellable kind; Revenue
    /// is decimal.
    /// </summary>
    public int RefundRequests { get; set; }
    public decimal Revenue { get; set; }
    public int GameUnits { get; set; }
    public int GameDlcUnits { get; set; }
    public int GameEventUnits { get; set; }
    public int GameSubscriptionOptionUnits { get; set; }
    public int GameItemUnits { get; set; }
    public int GameCurrencyOptionUnits { get; set; }
}

public class SalesAnalyticsRevenueTypeEntryDto
{
    public required string SellableType { get; set; }
    public required string DisplayName { get; set; }
    public decimal Revenue { get; set; }
}

public class SalesAnalyticsOverviewDto
{
    public int ActiveCustomers { get; set; }
    /// <summary>
    /// Each Previous value pairs with its current total: PreviousActiveCustomers with
    /// ActiveCustomers, PreviousTotalRevenue with TotalRevenue, PreviousUnitsSold with UnitsSold.
    /// </summary>
    public int PreviousActiveCustomers { get; set; }
    /// <summary>
    /// The three lists have no initializer and are not required, so they stay null unless they are
    /// set.
    /// </summary>
    public List<SalesAnalyticsRevenueTypeEntryDto> RevenueByType { get; set; }
    public List<SalesAnalyticsRevenueEntryDto> GroupedRevenue { get; set; }
    public decimal TotalRevenue { get; set; }
    public decimal PreviousTotalRevenue { get; set; }
    public List<SalesAnalyticsRefundEntryDto> GroupedRefunds { get; set; }
    public long TotalRefunds { get; set; }
    public long UnitsSold { get; set; }
    public long PreviousUnitsSold { get; set; }
    /// <summary>
    /// HoursPlayed is a float, unlike the integer counts and decimal money fields.
    /// </summary>
    public float HoursPlayed { get; set; }
}
