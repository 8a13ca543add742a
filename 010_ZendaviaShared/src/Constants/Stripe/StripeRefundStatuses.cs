/*
 * The Stripe Refund status strings in the API's lowercase form. The texts succeeded and canceled
 * are the same as the payment intent statuses of those names.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Constants.Stripe;

public static class StripeRefundStatuses
{
    public const string Pending        = "pending";
    public const string RequiresAction = "requires_action";
    public const string Succeeded      = "succeeded";
    public const string Failed         = "failed";
    public const string Canceled       = "canceled";
}
