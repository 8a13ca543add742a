/*
 * Declares async reading and writing of strings under a fixed set of enum keys, with synchronous
 * removal that reports a bool.
 */
namespace LormeDor.Core.Services;

public interface ISecureStorageService
{
    /// <summary>
    /// The nullable return type lets a read yield null.
    /// </summary>
    Task<string?> GetAsync( SecureStorageKey key );
    Task SetAsync( SecureStorageKey key, string value );
    bool Remove( SecureStorageKey key );
}

public enum SecureStorageKey
{
    Email,
    Password,
    RefreshToken,
    AccessToken,
    RestartEmail,
    RestartPassword,
    RestartPin,
    RestartSessionCookies,
}
