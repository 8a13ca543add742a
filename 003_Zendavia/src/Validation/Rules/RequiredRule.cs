/*
 * Treats a string as present only when it is non-empty, so whitespace passes; any other value only
 * needs to be non-null.
 */
using Zendavia.Resources.Strings;

namespace Zendavia.Validation.Rules;

public class RequiredRule<T> : IValidationRule<T>
{
    public string ValidationMessage { get; set; } = Strings.Common_Validation_Required;

    public bool Check(T value)
    {
        switch (value)
        {
            case string s:
                return !string.IsNullOrEmpty(s);
            default:
                return value != null;
        }
    }
}
