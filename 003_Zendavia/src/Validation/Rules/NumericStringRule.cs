/*
 * Passes for one or more digits only, so an empty string or "12a" fails.
 */
using Zendavia.Resources.Strings;

namespace Zendavia.Validation.Rules;

internal class NumericStringRule : IValidationRule<string>
{
    public string ValidationMessage { get; set; } = Strings.Common_Validation_OnlyNumbers;

    public bool Check(string value) => ValidationRegex.NumericRegex.IsMatch(value);
}
