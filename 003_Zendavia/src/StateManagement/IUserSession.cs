/*
 * Contract for the signed-in session: it holds the current account, its account and family roles,
 * the selected profile with its age group, and the profile count. It raises events when the role
 * changes, when the profile count changes and when the session ends. A session starts from an
 * account or from a session response, and can be updated from a later response. It can be cleared
 * whole, or only the profile can be cleared. It also answers role and rating checks and builds an
 * account role request.
 */
using Zendavia.Models;
using Zendavia.Shared.Contracts.Auth;
using Zendavia.Shared.Domain.Enums.EntityIds;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Enums;
using System;

namespace Zendavia.StateManagement;

public interface IUserSession
{
    event Action<int> ProfileCountChanged;

    Account CurrentUser { get; }
    AccountRole CurrentAccountRole { get; set; }
    FamilyRole CurrentFamilyRole { get; set; }

    Role CurrentRole { get; }
    Guid AccountId { get; }
    Guid ProfileId { get; }
    Guid? CurrentProfileId { get; }
    AgeGroupId AgeGroup { get; }
    int NumberOfProfiles { get; }
    bool IsAuthenticated { get; }
    bool HasZendaviaPlus { get; }
    /// <summary>
    /// Settable, in contrast to HasZendaviaPlus, which is read-only.
    /// </summary>
    bool ZendaviaPlusFlag { get; set; }
    bool IsAccountTypeSelected { get; }
    event EventHandler RoleChanged;
    event EventHandler SessionEnded;
    bool HasRole(string roleName);
    bool IsRole(Role role);
    void SetProfileCount(int count);

    void StartSession(Account user);
    void StartSession(UserSessionResponse sessionResponse);
    void UpdateFromSessionResponse(UserSessionResponse sessionResponse);
    void SelectProfile(Guid? profileId, AgeGroupId? ageGroupId);
    void ClearSession();
    void ClearProfile();
    void SwapRole(AccountRole role);

    AccountRoleRequestDto GetAccountRoleRequest();

    bool IsRatingAllowed(long ratingId);
}
