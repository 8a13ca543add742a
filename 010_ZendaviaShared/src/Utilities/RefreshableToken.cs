using System;
using System.Threading.Tasks;

namespace Zendavia.Shared.Utilities;

public class RefreshableToken
{
    private readonly Func<Task<NewToken>> _fetchToken;
    private Task<NewToken>? _tokenFetchingTask;
    private readonly System.Threading.SemaphoreSlim _tokenLock = new(1, 1);

    private string _token = string.Empty;
    private DateTime _tokenExpiresAtUtc = DateTime.MinValue;

    /// <summary>
    /// Constructor that for fetching new tokens.
    /// </summary>
    /// <param name="fetchToken">Callback delegate for fetching tokens. It must return both the token and when it expires</param>
    public RefreshableToken(Func<Task<NewToken>> fetchToken) => _fetchToken = fetchToken;

    /// <summary>
    /// Check to see if our current token is expired
    /// </summary>
    public bool IsTokenExpired => string.IsNullOrEmpty(_token) || DateTime.UtcNow >= _tokenExpiresAtUtc;

    /// <summary>
    /// Retrieve the current value.
    /// If the current token is invalid, this will block and retrieve a new token prior to returning the new value
    /// </summary>
    public async Task<string> CurrentValue()
    {
        // Fast path without the lock; a stale read at worst leads to the locked re-check below.
        if (!IsTokenExpired)
        {
            return _token;
        }

        Task<NewToken> fetchingTask;
        await _tokenLock.WaitAsync();
        try
        {
            if (!IsTokenExpired)
            {
                return _token;
            }

            // Concurrent callers that find the token expired share one fetch task instead of each
            // calling the fetch delegate.
            _tokenFetchingTask ??= _fetchToken();
            fetchingTask = _tokenFetchingTask;
        }
        finally
        {
            _tokenLock.Release();
        }

        // The await runs outside the lock so other callers are not held up by the fetch. If the
        // fetch throws, the task is still cleared so the next call retries.
        try
        {
            var (token, expiresAt) = await fetchingTask;
            _token = token;
            _tokenExpiresAtUtc = expiresAt;
        }
        finally
        {
            // The task is cleared even on success, so a later expiry starts a fresh fetch rather
            // than reusing a completed one.
            await _tokenLock.WaitAsync();
            try
            {
                _tokenFetchingTask = null;
            }
            finally
            {
                _tokenLock.Release();
            }
        }

        return _token;
    }

    /// <summary>
    /// Forces the token to be marked as expired.
    /// This doesn't immediately invalidate the token - but it'll force rechecking when <see cref="CurrentValue"/> is called
    /// </summary>
    public void ForceExpiration() => _tokenExpiresAtUtc = DateTime.MinValue;

    /// <summary>
    /// A token and expiration timestamp
    /// </summary>
    public readonly record struct NewToken(string Token, DateTime ExpiresAtUtc);
}
