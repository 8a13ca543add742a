/*
 * Checks whether a rating id is allowed for an age group. Child and Teen use fixed sets, Adult
 * allows every id, and any other value allows none.
 */
using Zendavia.Shared.Domain.Enums.EntityIds;

namespace Zendavia.Models.Users;

internal static class AgeGroupRatingFilter
{
    private static readonly HashSet<long> ChildAllowed = new() { 3, 4, 5 };
    /// <summary>
    /// This set is the Child set with 6 added.
    /// </summary>
    private static readonly HashSet<long> TeenAllowed = new() { 3, 4, 5, 6 };

    public static bool IsAllowed(AgeGroupId ageGroup, long ratingId) => ageGroup switch
    {
        AgeGroupId.Child => ChildAllowed.Contains(ratingId),
        AgeGroupId.Teen => TeenAllowed.Contains(ratingId),
        AgeGroupId.Adult => true,
        _ => false,
    };
}
