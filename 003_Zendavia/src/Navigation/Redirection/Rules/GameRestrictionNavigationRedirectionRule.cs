/*
 * Navigation rule that checks GameDetails navigations against the current family role's age group.
 * It allows, shows GameRestrictionPopup, or returns null to give no verdict.
 */
using Zendavia.Analytics;
using Zendavia.Controls.Popups;
using Zendavia.Models;
using Zendavia.Models.Users;
using Zendavia.Shared.Domain.Enums.EntityIds;
using Zendavia.StateManagement;

namespace Zendavia.Navigation.Redirection.Rules;

public sealed class GameRestrictionNavigationRedirectionRule(
    IUserSession userSession)
    : INavigationRedirectionRule
{
    public int Order => 200;

    public ValueTask<NavigationRedirectionResult?> EvaluateAsync(
        NavigationRedirectionRequest request,
        CancellationToken cancellationToken = default)
    {
        if (!RequiresAgeValidation(request.PageName))
        {
            return ValueTask.FromResult<NavigationRedirectionResult?>(null);
        }

        // Applies only when args hold a "Rating" entry that is a ParentalRating. Missing args, a
        // missing key or another type give null.
        if (request.Args is not null &&
            request.Args.TryGetValue("Rating", out var ratingArg) &&
            ratingArg is ParentalRating rating)
        {
            // No profile yet — defer.
            if (userSession.CurrentFamilyRole is null)
            {
                return ValueTask.FromResult<NavigationRedirectionResult?>(null);
            }

            // The verdict comes from AgeGroupRatingFilter, given the role's AgeGroupId and the
            // rating's Id.
            if (IsAllowed(userSession.CurrentFamilyRole.AgeGroupId, rating))
            {
                return ValueTask.FromResult<NavigationRedirectionResult?>(
                    NavigationRedirectionResult.Allow());
            }

            return ValueTask.FromResult<NavigationRedirectionResult?>(
                NavigationRedirectionResult.ShowPopup(typeof(GameRestrictionPopup)));
        }

        return ValueTask.FromResult<NavigationRedirectionResult?>(null);
    }

    private static bool RequiresAgeValidation(NavigationPageName pageName)
    {
        // GameDetails is the only page this rule checks.
        return pageName switch
        {
            NavigationPageName.GameDetails => true,
            _ => false
        };
    }

    private static bool IsAllowed(AgeGroupId ageGroup, ParentalRating rating)
    {
        return AgeGroupRatingFilter.IsAllowed(ageGroup, rating.Id);
    }
}
