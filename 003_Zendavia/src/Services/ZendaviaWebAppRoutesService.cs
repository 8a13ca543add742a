using Zendavia.Clients;
using Zendavia.Shared.Domain.Enums.Commerce;
using LormeDor.Core.Services;

namespace Zendavia.Services;

/// <summary>
/// Builds URLs into the Zendavia web app's embedded flows (Zendavia+ checkout, payment
/// update, register, account deletion) for the user's saved language.
/// </summary>
public class ZendaviaWebAppRoutesService : IZendaviaWebAppRoutesService
{
    private readonly IZendaviaPreferences _preferences;

    public ZendaviaWebAppRoutesService(IZendaviaPreferences preferences)
    {
        _preferences = preferences;
    }

    private string Locale => _preferences.SavedLanguageCode;

    /// <summary>
    /// Locale comes from the saved language code at each call, e.g. "{base}/en/embedded".
    /// </summary>
    private string EmbeddedBase => $"{ZendaviaClient.WebAppBaseUrl}/{Locale}/embedded";

    /// <inheritdoc />
    public string GetPlusCheckoutUrl(BillingPeriod period)
    {
        // Every period other than Annual maps to "monthly".
        var periodQuery = period == BillingPeriod.Annual ? "annual" : "monthly";
        return $"{EmbeddedBase}/zendavia-plus/checkout?period={periodQuery}";
    }

    /// <inheritdoc />
    public string GetPlusUpdatePaymentUrl() => $"{EmbeddedBase}/zendavia-plus/update-payment";

    /// <inheritdoc />
    public string GetRegisterUrl() => $"{EmbeddedBase}/register";

    /// <inheritdoc />
    public string GetDeleteAccountUrl() => $"{EmbeddedBase}/delete-account";
}
