namespace Zendavia.Utilities.Virtualization;

/// <summary>
/// Interface for items that may contain placeholder values.
/// Components should check IsPlaceholder to determine if the item represents a loading state.
/// </summary>
public interface ISupportsPlaceholders
{
    /// <summary>
    /// Gets a value indicating whether this item is a placeholder representing a loading state.
    /// </summary>
    bool IsPlaceholder { get; }
}
