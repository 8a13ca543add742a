using System.Globalization;

namespace Zendavia.Services.Accounts.Launchers.Steam;

public static class SteamAppId
{
    // Accepts only plain digits, with no sign, spaces or separators.
    public static bool TryParse(string? value, out uint appId)
    {
        // NumberStyles.None rejects "+5", " 5" and "1,000"; values above uint.MaxValue fail.
        return uint.TryParse(value, NumberStyles.None, CultureInfo.InvariantCulture, out appId);
    }
}
