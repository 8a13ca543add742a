/*
 * Accepts only http or https URLs with a dotted host whose last label is letters, plus an optional
 * port and path.
 */
using Zendavia.Resources.Strings;

namespace Zendavia.Validation.Rules;

public class UrlRule : IValidationRule<string>
{
    public string ValidationMessage { get; set; } = Strings.Common_Validation_ValidUrlHttp;

    public bool Check(string value)
    {
        return ValidationRegex.UrlRegex.IsMatch(value);
    }
}
