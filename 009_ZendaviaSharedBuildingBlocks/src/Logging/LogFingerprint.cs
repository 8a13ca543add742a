using System.Security.Cryptography;
using System.Text;

namespace Zendavia.Shared.BuildingBlocks.Logging;

/// <summary>
/// Computes a short hex fingerprint of a sensitive string (e.g. a token or session id) for log
/// queries.
/// Single source of truth for the algorithm — extend, do not re-implement.
/// </summary>
public static class LogFingerprint
{
	/// <summary>
	/// Returns the first <paramref name="chars"/> hex characters of the SHA-256 of
	/// <paramref name="value"/>, or <c>null</c> if <paramref name="value"/> is null/empty.
	/// </summary>
	public static string? Of(string? value, int chars = 16, bool lowercase = false)
	{
		if (string.IsNullOrEmpty(value)) return null;
		// 32 bytes is the SHA-256 output size. Buffering on the stack avoids a heap allocation.
		Span<byte> hash = stackalloc byte[SHA256.HashSizeInBytes];
		SHA256.HashData(Encoding.UTF8.GetBytes(value), hash);
		var hex = Convert.ToHexString(hash);
		// The hex string is 64 characters and uppercase by default. A chars value above 64 or
		// below 0 throws ArgumentOutOfRangeException; the default 16 covers the first 8 hash
		// bytes.
		return lowercase ? hex.ToLowerInvariant()[..chars] : hex[..chars];
	}
}
