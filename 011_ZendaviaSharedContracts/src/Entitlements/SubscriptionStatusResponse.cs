using Zendavia.Shared.Contracts.Ecom;
using Zendavia.Shared.Domain.Enums.Commerce;
using Zendavia.Shared.Domain.Enums.Entitlements;
using NodaTime;

namespace Zendavia.Shared.Contracts.Entitlements;

/// <summary>はテナントの現在のサブスクリプション契約の状態を表す。「次回決済日」(Next Billing Date)はこの契約が持つ。</summary>
public sealed record SubscriptionStatusResponse(
    SubscriptionStatus Status,
    BillingPeriod BillingPeriod,
    LocalDate NextBillingDate,
    PaymentMethodSummary PaymentMethod,
    PriceSummary Price);
