/*
 * Parental rating ids; all eight are ESRB ratings, numbered 1 to 8, with the pending ratings
 * first.
 */
namespace Zendavia.Shared.Domain.Enums.EntityIds;

public enum ParentalRatingId
{
    EsrbRatingPending = 1,
    EsrbRatingPendingLikelyMature = 2,
    EsrbEarlyChildhood = 3,
    EsrbEveryone = 4,
    EsrbEveryone10Plus = 5,
    EsrbTeen = 6,
    EsrbMature = 7,
    EsrbAdultsOnly = 8
}
