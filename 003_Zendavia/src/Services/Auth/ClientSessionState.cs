using System.Buffers.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Zendavia.Services.Auth;

/// <summary>
/// The authentication state the client acts on, as carried in the state cookie.
/// Short property names keep the encoded cookie value small; the client both decodes
/// cookie values and encodes states, so both directions stay in one type.
/// </summary>
public sealed record ClientSessionState
{
    /// <summary>
    /// Renaming any JSON name breaks decoding of cookies the server issues, since both sides must
    /// use the same short keys.
    /// </summary>
    [JsonPropertyName("a")]
    public bool IsAuthenticated { get; init; }

    [JsonPropertyName("r")]
    public bool IsRefreshable { get; init; }

    [JsonPropertyName("p")]
    public bool IsProfileSelected { get; init; }

    [JsonPropertyName("pri")]
    public bool IsPrimaryProfile { get; init; }

    [JsonPropertyName("kp")]
    public bool HasZendaviaPlus { get; init; }

    [JsonPropertyName("ats")]
    public bool IsAccountTypeSelected { get; init; }

    [JsonPropertyName("ai")]
    public bool HasAiAccess { get; init; }

    [JsonPropertyName("pid")]
    public Guid? ProfileId { get; init; }

    /// <summary>
    /// Unix expiry time; null when the state carries none.
    /// </summary>
    [JsonPropertyName("exp")]
    public long? ExpiresAtUnix { get; init; }

    /// <summary>
    /// Encodes a state as the base64url (unpadded) string the server expects in
    /// the stateCookie cookie value.
    /// </summary>
    public static string Encode(ClientSessionState state)
    {
        var json = JsonSerializer.SerializeToUtf8Bytes(state);
        // Unpadded base64url keeps the value free of '=', '+' and '/', which would otherwise have
        // to be escaped in a cookie.
        return Base64Url.EncodeToString(json);
    }

    /// <summary>
    /// Decodes a stateCookie cookie value into the state it carries. Returns null when the
    /// value is empty or cannot be decoded.
    /// </summary>
    public static ClientSessionState? Decode(string? encodedState)
    {
        if (string.IsNullOrEmpty(encodedState)) return null;
        try
        {
            // Malformed base64 or JSON throws, and that is caught below, so callers only ever see
            // null for a value they cannot use.
            return JsonSerializer.Deserialize<ClientSessionState>(Base64Url.DecodeFromChars(encodedState.AsSpan()));
        }
        catch
        {
            return null;
        }
    }
}
