/*
 * Names the credential and token entries kept in secure storage.
 */
namespace Zendavia.Utilities;

public enum SecureStorageKey
{
    Email,
    Password,
    RefreshToken,
    AccessToken
}
