using System.Text.RegularExpressions;

namespace Zendavia.Validation;

public static class ValidationRegex
{
    //(Domain/users)@(Domain/users)\.url Regex
    // MUST CONTAIN [a-zA-Z0-9] after every [-_\.+]
    private static readonly Regex emailRegex =
        new(@"^\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$", RegexOptions.None);

    // MUST CONTAIN ONLY ONE OR MORE [0-9]\beginning string\ending string Regex
    private static readonly Regex numericRegex = new(@"^\d+$", RegexOptions.None);

    private static readonly Regex urlRegex = new(@"^https?://(?:[A-Za-z0-9](?:[A-Za-z0-9-]*[A-Za-z0-9])?\.)+[A-Za-z]+(?::\d+)?(?:[/?#]\S*)?$", RegexOptions.None);

    public static Regex EmailRegex => emailRegex;

    public static Regex NumericRegex => numericRegex;

    public static Regex UrlRegex => urlRegex;
}
