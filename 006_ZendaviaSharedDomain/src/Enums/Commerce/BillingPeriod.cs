/*
 * Billing period, monthly or annual, numbered from 1 so 0 names neither.
 */
namespace Zendavia.Shared.Domain.Enums.Commerce;

public enum BillingPeriod
{
    Monthly = 1,
    Annual = 2
}
