namespace Zendavia.Shared.Contracts.Games.Mobile;

/// <summary>
/// What this backend can serve, read once by the mobile app to key its cache and to know which
/// lookup contract is available. The capability flags are positive-only: a flag is true when the
/// capability exists; the routing vocabulary (which market a store uses) lives in application
/// configuration, not here.
/// </summary>
public sealed record MobileGameCapabilitiesResponse(
    int SchemaVersion,
    IReadOnlyList<string> Stores,
    bool StoreQualifiedLookup,
    bool Readiness);
