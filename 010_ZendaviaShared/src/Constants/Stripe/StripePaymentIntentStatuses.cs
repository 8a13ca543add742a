/*
 * The Stripe PaymentIntent status values in the lowercase snake_case text the Stripe API uses.
 * This lets them be compared directly with the status strings Stripe returns.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Constants.Stripe;

public static class StripePaymentIntentStatuses
{
    public const string RequiresPaymentMethod = "requires_payment_method";
    public const string RequiresConfirmation  = "requires_confirmation";
    public const string RequiresAction        = "requires_action";
    public const string Processing            = "processing";
    public const string RequiresCapture       = "requires_capture";
    public const string Succeeded             = "succeeded";
    public const string Canceled              = "canceled";
}
