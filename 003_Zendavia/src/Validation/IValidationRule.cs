/*
 * Contract for a single check on a typed value, with a settable message for when the check fails.
 */
namespace Zendavia.Validation;

public interface IValidationRule<T>
{
    string ValidationMessage { get; set; }
    bool Check(T value);
}
