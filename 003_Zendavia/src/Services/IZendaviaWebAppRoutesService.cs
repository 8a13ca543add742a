/*
 * Builds web app URLs for Plus checkout by billing period, payment update, registration and
 * account deletion.
 */
using Zendavia.Shared.Domain.Enums.Commerce;

namespace Zendavia.Services;

public interface IZendaviaWebAppRoutesService
{
    string GetPlusCheckoutUrl(BillingPeriod period);

    string GetPlusUpdatePaymentUrl();

    string GetRegisterUrl();

    string GetDeleteAccountUrl();
}
