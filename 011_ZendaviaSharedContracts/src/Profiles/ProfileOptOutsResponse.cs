/*
 * Response carrying a read-only list of OptOutKey values for a profile.
 */
using Zendavia.Shared.Domain.Enums;

namespace Zendavia.Shared.Contracts.Profiles;

public sealed record ProfileOptOutsResponse(
    IReadOnlyList<OptOutKey> OptOutKeys);
