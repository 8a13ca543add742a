/*
 * Creates GUIDs: time-ordered UUIDv7 values for database keys through UUIDNext, and fully random
 * ones from the cryptographic generator.
 */
using System.Security.Cryptography;
using UUIDNext;
using UUIDNext.Tools;

namespace Zendavia.Shared.BuildingBlocks.Extensions;

public static class GuidExtensions
{
    private static DateTimeOffset UnixEpoch { get; } = DateTimeOffset.UnixEpoch;

    public static Guid NewDatabaseSequential() => Uuid.NewDatabaseFriendly(Database.PostgreSql);
    /// <summary>
    /// Timestamps before the Unix epoch are clamped to it, so any earlier time yields the epoch's
    /// time prefix.
    /// </summary>
    public static Guid NewDatabaseSequential(DateTimeOffset timestamp) =>
        timestamp < UnixEpoch ? UuidToolkit.CreateUuidV7FromSpecificDate(UnixEpoch) : UuidToolkit.CreateUuidV7FromSpecificDate(timestamp);

    /// <summary>
    /// The DateTime is relabelled as UTC without conversion, so a local value is read as if it were
    /// UTC.
    /// </summary>
    public static Guid NewDatabaseSequential(DateTime utcDateTime) => NewDatabaseSequential(new DateTimeOffset(DateTime.SpecifyKind(utcDateTime, DateTimeKind.Utc), TimeSpan.Zero));

    public static Guid NewHighEntropy()
    {
        Span<byte> random = stackalloc byte[16];
        RandomNumberGenerator.Fill(random);
        // All 16 bytes come straight from the generator; no version or variant bits are set.
        return new Guid(random);
    }
}
