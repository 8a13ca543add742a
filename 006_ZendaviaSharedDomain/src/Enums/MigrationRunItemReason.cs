/*
 * Reasons attached to migration run items, numbered straight through 1 to 18 across the blank-line
 * groups, so each number stays unique.
 */
namespace Zendavia.Shared.Domain.Enums;

public enum MigrationRunItemReason
{
    ProductDeleted = 1,
    ProductArchived = 2,
    ProductForgotten = 3,
    NotAGame = 4,
    LeftActiveAfterMigration = 5,

    StorefrontIdWithheld = 6,
    InstallKeyWithheld = 7,
    ProviderIdWithheld = 8,
    SourceIdWithheld = 9,
    IdentifierOnAnotherGame = 10,
    ValueOverBound = 11,
    UnmappedSource = 12,
    TitleMissing = 13,

    AdoptAmbiguous = 14,
    AdoptListingMissing = 15,
    AdoptInstallMissing = 16,
    AdoptIdentifierMissing = 17,

    /// <summary>
    /// ProductHardDeleted takes 18, after the Adopt group, rather than sitting next to
    /// ProductDeleted (1).
    /// </summary>
    ProductHardDeleted = 18
}
