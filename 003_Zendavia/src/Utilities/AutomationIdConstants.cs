namespace Zendavia.Utilities;

/// <summary>
/// Automation ids that code sets on elements at run time, kept in one place for UI tests.
/// </summary>
public static class AutomationIdConstants
{
    public const string LibraryGamesCollection = "Library_Games_Collection";
}
