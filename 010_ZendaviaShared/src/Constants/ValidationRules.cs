/*
 * Validation rule type names; LessThan is the only one, and it equals its identifier.
 */
namespace Zendavia.Shared.Constants;

public static class ValidationRules
{
    public const string LessThan = nameof(LessThan);
}
