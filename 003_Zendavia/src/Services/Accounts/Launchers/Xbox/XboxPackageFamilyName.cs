using System.Buffers.Binary;
using System.Security.Cryptography;
using System.Text;

namespace Zendavia.Services.Accounts.Launchers.Xbox;

// A package's family name names it in launch URIs: the first eight bytes of the
// SHA-256 of its UTF-16 publisher, moved left by one bit and written as thirteen
// Crockford base32 digits.
public static class XboxPackageFamilyName
{
    private const string _digits = "0123456789abcdefghjkmnpqrstvwxyz";

    public static string From(string identityName, string publisher)
    {
        var hash = SHA256.HashData(Encoding.Unicode.GetBytes(publisher));
        // Shifting left by one after widening to 128 bits keeps all 64 hash bits, giving 65 bits
        // for thirteen five-bit digits.
        var value = (UInt128)BinaryPrimitives.ReadUInt64BigEndian(hash) << 1;
        var id = new StringBuilder(13);
        // Shifts 60, 55, ... 0 give thirteen digits, most significant first.
        for (var shift = 60; shift >= 0; shift -= 5)
        {
            id.Append(_digits[(int)((value >> shift) & 0x1F)]);
        }
        return $"{identityName}_{id}";
    }
}
