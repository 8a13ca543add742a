/*
 * Reads one feature flag by name, or a named group as a map from name to bool.
 */
namespace Zendavia.Services;

public interface IFeatureFlagService
{
    Task<bool> GetFlag(string flagName);

    Task<IReadOnlyDictionary<string, bool>> GetGroup(string groupName);
}
