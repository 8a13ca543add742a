namespace Zendavia.Shared.Contracts.Profiles;

/// <summary>Update a saved search filter on a profile.</summary>
public sealed record UpdateSavedFilterRequest(
    string Name,
    ProfileFilterCriteria Criteria
);

/// <summary>A saved search filter response.</summary>
public sealed record SavedFilterResponse(
    Guid Id,
    string Name,
    ProfileFilterCriteria Criteria
);
