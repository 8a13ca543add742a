namespace Zendavia.Utilities.Virtualization;

/// <summary>
/// Strategy for inserting loaded data into the source list.
/// </summary>
public enum DataInsertionStrategy
{
    /// <summary>
    /// Append new items at the end of the list (default).
    /// </summary>
    Append,

    /// <summary>
    /// Replace a placeholder item at the specified tag with actual data.
    /// </summary>
    ReplaceRange,

    /// <summary>
    /// Clear the entire list and load all items from scratch (no placeholders).
    /// </summary>
    Reset
}
