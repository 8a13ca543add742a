/*
 * Wraps a single CheckoutStatus value as an immutable record result.
 */
using Zendavia.Shared.Domain.Enums;

namespace Zendavia.Controls.Popups.Checkout;

public sealed record CheckoutResult(CheckoutStatus Status);
