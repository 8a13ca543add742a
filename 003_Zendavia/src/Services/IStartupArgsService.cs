/*
 * Startup arguments as a read-only list, with lookup of a keyed value or a flag.
 */
namespace Zendavia.Services;

public interface IStartupArgsService
{
    IReadOnlyList<string> Args { get; }

    string GetArgument(string key);

    bool HasFlag(string key);
}
