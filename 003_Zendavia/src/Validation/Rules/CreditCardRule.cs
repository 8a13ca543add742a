/*
 * Accepts a card number only when it is 15 or 16 characters long and made up entirely of digits.
 */
using Zendavia.Resources.Strings;

namespace Zendavia.Validation.Rules;

public class CreditCardRule : IValidationRule<string>
{
    private readonly int[] allowedLengths = [15, 16];
    public string ValidationMessage { get; set; } = Strings.Common_Validation_ValidCard;

    public bool Check(string value) => allowedLengths.Contains(value.Length) && ValidationRegex.NumericRegex.IsMatch(value);
}
