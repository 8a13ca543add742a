/*
 * Answers queries about the command-line arguments given at construction. GetArgument returns the
 * value after the first occurrence of a key, so ["--port", "80"] yields "80", and a key in last
 * position yields null.
 */
namespace Zendavia.Services;

public class StartupArgsService(string[] args) : IStartupArgsService
{
    private IReadOnlyList<string> Args { get; set; } = args;

    IReadOnlyList<string> IStartupArgsService.Args => Args;

    public string? GetArgument(string key)
    {
        var index = Array.IndexOf([.. Args], key);
        return index >= 0 && index + 1 < Args.Count() ? Args[index + 1] : null;
    }

    public bool HasFlag(string key)
    {
        return Args.Contains(key);
    }

    public bool Updated => Args.Contains("--update-applied");
}
