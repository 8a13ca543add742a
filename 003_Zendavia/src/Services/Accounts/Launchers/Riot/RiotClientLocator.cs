using System.IO;
using Microsoft.Extensions.Logging;

namespace Zendavia.Services.Accounts.Launchers.Riot;

/// Find Riot's Client: its own install record first, then the given fallbacks.
public static class RiotClientLocator
{
    const string ExecutableName = "RiotClientServices.exe";

    /// The Client's full path, or null when neither the record nor a fallback names an existing one.
    public static string? Find(string installsFile, IEnumerable<string> fallbacks, ILogger logger)
    {
        // Recorded paths come first so the Client's own record beats any fallback; the first
        // candidate whose executable exists wins.
        var client = Recorded(installsFile, logger)
            .Concat(fallbacks)
            .Select(ClientIn)
            .FirstOrDefault(File.Exists);
        return client is null ? null : Path.GetFullPath(client);
    }

    /// The Client's executable inside a path or command line: everything up to its name,
    /// without a leading quote or trailing arguments.
    public static string? ClientIn(string value)
    {
        if (string.IsNullOrWhiteSpace(value)) return null;
        var at = value.IndexOf(ExecutableName, StringComparison.OrdinalIgnoreCase);
        // Cutting right after the executable name drops arguments, so
        // "\"C:\\Riot\\RiotClientServices.exe\" --launch" gives C:\Riot\RiotClientServices.exe.
        return at < 0 ? null : value[..(at + ExecutableName.Length)].Trim().TrimStart('"').Trim();
    }

    static IReadOnlyList<string> Recorded(string installsFile, ILogger logger)
    {
        if (!File.Exists(installsFile)) return [];
        try
        {
            // ReadWrite sharing lets the file be read while the Client holds it open for writing.
            using var stream = new FileStream(installsFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            return RiotClientFilesReader.ReadClientPaths(stream);
        }
        catch (Exception ex) when (ex is InvalidDataException or IOException or UnauthorizedAccessException)
        {
            // An unreadable record is not a reason to stop: the fallbacks still count.
            logger.LogWarning(ex, "Failed to read the Riot Client's install record");
            return [];
        }
    }
}
