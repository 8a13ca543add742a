/*
 * Purchase type: Purchase (1) or Subscription (2); 0 names neither.
 */
namespace Zendavia.Shared.Domain.Enums.Commerce;

public enum PurchaseType
{
    Purchase = 1,
    Subscription = 2
}
