/*
 * ESRB rating ids numbered 1 to 8 as long constants, from the two pending ratings through
 * AdultsOnly; the class is internal, so only code in this assembly can see it.
 */
namespace Zendavia.Models.Users;

internal static class EsrbRatingIds
{
    public const long RatingPending = 1;

    public const long RatingPendingLikeMature = 2;

    public const long EarlyChildhood = 3;

    public const long Everyone = 4;

    public const long Everyone10Plus = 5;

    public const long Teen = 6;

    public const long Mature = 7;

    public const long AdultsOnly = 8;
}
