/*
 * Passes only when the string's length equals the length given at construction; that number is
 * also formatted into the message.
 */
using Zendavia.Resources.Strings;

namespace Zendavia.Validation.Rules;

public class LengthRule : IValidationRule<string>
{
    private readonly int _length;
    public string ValidationMessage { get; set; }

    public LengthRule(int length)
    {
        _length = length;
        ValidationMessage = string.Format(Strings.Common_Validation_LengthContainFmt, _length);
    }

    public bool Check(string value)
    {
        return value.Length == _length;
    }
}
