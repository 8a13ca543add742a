/*
 * Passes when the string is no longer than the maximum given at construction; with 10, a
 * 10-character string passes and 11 fails.
 */
using Zendavia.Resources.Strings;

namespace Zendavia.Validation.Rules;

public class MaxLengthRule : IValidationRule<string>
{
    private readonly int _maxLength;
    public string ValidationMessage { get; set; }

    public MaxLengthRule(int maxLength)
    {
        _maxLength = maxLength;
        ValidationMessage = string.Format(Strings.Common_Validation_LengthMaxFmt, _maxLength);
    }

    public bool Check(string value) => value.Length <= _maxLength;
}
