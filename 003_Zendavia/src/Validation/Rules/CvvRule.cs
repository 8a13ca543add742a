/*
 * Accepts exactly three characters, all digits, so a four-digit code such as "1234" fails.
 */
using Zendavia.Resources.Strings;

namespace Zendavia.Validation.Rules;

public class CvvRule : IValidationRule<string>
{
    public string ValidationMessage { get; set; } = Strings.Common_Validation_ValidCvv;
    public bool Check(string value)=> (value.Length == 3) && ValidationRegex.NumericRegex.IsMatch(value);
}
