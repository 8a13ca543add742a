/*
 * What a tombstone records: an identity, an email or an install id, numbered from 1.
 */
namespace Zendavia.Shared.Domain.Enums.Auth;

public enum IdentityTombstoneKind
{
    Identity = 1,
    Email = 2,
    InstallId = 3
}
