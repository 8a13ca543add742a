/*
 * Checks an address against the shared email regex, which requires a word character after each
 * separator.
 */
using Zendavia.Resources.Strings;

namespace Zendavia.Validation.Rules;

public class EmailRule : IValidationRule<string>
{
    public string ValidationMessage { get; set; } = Strings.Common_Validation_ValidEmail;

    public bool Check(string value)
    {
        return ValidationRegex.EmailRegex.IsMatch(value);
    }
}
