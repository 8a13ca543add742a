/*
 * Request body pairing a saved filter's name with its criteria.
 */
namespace Zendavia.Shared.Contracts.Profiles;

public sealed record CreateSavedFilterRequest(string Name, ProfileFilterCriteria Criteria);
