/*
 * A rule type string paired with the name of the property it targets.
 */
namespace Zendavia.Shared.Constants;

public struct ValidationRule
{
    public required string Type { get; set; }

    public required string TargetProperty { get; set; }
}
