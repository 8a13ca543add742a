/*
 * Carries a subscription's billing state and derives display values from it: billing-period and
 * trial flags, a culture-formatted date, and a caption that changes its wording during a trial.
 */
using Zendavia.Mvvm;
using Zendavia.Resources.Strings;
using Zendavia.Shared.Domain.Enums.Commerce;
using Zendavia.Shared.Domain.Enums.Entitlements;
using Zendavia.Shared.Domain.Enums.EntityIds;
using Zendavia.Utilities;
using NodaTime;

namespace Zendavia.Models;

public class ZendaviaSubscriptionStatusResponse : IZendaviaEntity
{
    public SubscriptionStatus Status { get; init; }
    public BillingPeriod BillingPeriod { get; init; }
    public LocalDate NextBillingDate { get; init; }
    public long Amount { get; init; }
    public CurrencyId CurrencyId { get; init; }
    public string Type { get; init; }
    public string DisplayValue { get; init; } = string.Empty;

    public string? CardBrand { get; init; }
    public string? CardLast4 { get; init; }

    public bool IsAnnual => BillingPeriod == BillingPeriod.Annual;
    public bool IsMonthly => BillingPeriod == BillingPeriod.Monthly;
    public bool IsTrialing => Status == SubscriptionStatus.Trialing;

    // A trial has no billing yet, so the date means trial end and IsTrialing drives the copy too.
    public string PeriodEndLabel => IsTrialing
        ? Strings.UserPages_ZendaviaPlusManagement_TrialEnds
        : Strings.UserPages_ZendaviaPlusManagement_NextBilling;

    /// <summary>
    /// Formats with the standard short-date pattern of the culture from AppCulture.Current, so the
    /// same date reads differently per culture, while PeriodEndLabel supplies the caption shown
    /// beside it.
    /// </summary>
    public string NextBillingDateDisplay => NextBillingDate.ToString("d", AppCulture.Current);
}
