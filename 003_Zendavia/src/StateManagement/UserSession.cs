/*
 * Holds the signed-in account, its active role, the selected profile and age group, and announces
 * changes through generated property notifications, C# events and messenger messages.
 * StartSession(Account) sets the user and picks a role, while StartSession(UserSessionResponse)
 * records the account id and copies server fields onto that user, so the Account overload must run
 * first for the copy to apply. SwapRole stores the chosen role in preferences so a later
 * StartSession(Account) restores it; ClearSession resets that preference before tearing the
 * session down. SelectProfile and ClearProfile set the age group that IsRatingAllowed reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Messaging;
using Zendavia.Events;
using Zendavia.InternalMessages.StateMessages;
using Zendavia.Logging;
using Zendavia.Models;
using LormeDor.Core.Services;
using Zendavia.Models.Users;
using Zendavia.Shared.Contracts.Auth;
using Zendavia.Shared.Domain.Enums.EntityIds;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Enums;

namespace Zendavia.StateManagement;

public partial class UserSession : ObservableObject, IUserSession
{
    private readonly IMessenger _messenger;
    private readonly IZendaviaPreferences _preferences;
    private readonly IExceptionReporter _exceptionReporter;

    /// <summary>
    /// The generated CurrentUser setter also raises a change for IsAuthenticated; setting fields on
    /// the Account itself, as UpdateFromSessionResponse and UpdateZendaviaPlusStatus do, raises
    /// nothing from this class.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsAuthenticated))]
    private Account? _currentUser;

    [ObservableProperty]
    private AccountRole? _currentAccountRole;

    [ObservableProperty]
    private FamilyRole? _currentFamilyRole;

    [ObservableProperty]
    private int numberOfProfiles;

    [ObservableProperty]
    public bool zendaviaPlusFlag;


    private Guid? _accountId;
    private Guid? _profileId;
    private AgeGroupId _ageGroup = default(AgeGroupId);

    public UserSession(IMessenger messenger, IZendaviaPreferences preferences, IExceptionReporter exceptionReporter)
    {
        _messenger = messenger;
        _preferences = preferences;
        _exceptionReporter = exceptionReporter;
    }

    public event Action<int>? ProfileCountChanged;
    public event EventHandler? SessionEnded;
    public event EventHandler? RoleChanged;

    public bool IsAuthenticated => CurrentUser != null;
    public Role CurrentRole => CurrentAccountRole?.Role ?? Role.None;

    public bool HasZendaviaPlus => CurrentUser?.HasZendaviaPlus ?? false;
    public bool IsAccountTypeSelected => CurrentUser?.IsAccountTypeSelected ?? false;

    /// <summary>
    /// Throws until StartSession(UserSessionResponse) has run and again after EndSession;
    /// CurrentProfileId below is the non-throwing way to read the profile.
    /// </summary>
    public Guid AccountId => _accountId ?? throw new InvalidOperationException("AccountId has not been initialized.");
    public Guid ProfileId => _profileId ?? throw new InvalidOperationException("ProfileId has not been initialized.");
    public Guid? CurrentProfileId => _profileId;
    public AgeGroupId AgeGroup => _ageGroup;

    public void SetProfileCount(int count)
    {
        // The generated setter only notifies when the value differs, but ProfileCountChanged below
        // fires on every call, even with an unchanged count.
        NumberOfProfiles = count;
        ProfileCountChanged?.Invoke(NumberOfProfiles);
    }

    public void StartSession(Account user)
    {
        CurrentUser = user;
        // Uses the role matching the saved preference, otherwise the account's first role; for
        // example, a saved role the account lacks falls back to entry zero. First throws if the
        // account has no roles at all.
        CurrentAccountRole = user.AccountRoles.FirstOrDefault(a => a.Role == _preferences.SavedRole)
                             ?? user.AccountRoles.First();

        _exceptionReporter.LeaveBreadcrumb("Session started", new Dictionary<string, string>
        {
            ["userId"] = user.Id ?? "unknown",
            ["role"] = CurrentAccountRole.Role.ToString()
        });

        // Fires even when the role equals the previous one, and unlike SwapRole sends no
        // UserRoleChangedMessage.
        RoleChanged?.Invoke(this, new UserSessionRoleChangedArgs { NewRole = CurrentAccountRole.Role });
    }

    public void StartSession(UserSessionResponse sessionResponse)
    {
        _accountId = sessionResponse.AccountId;

        UpdateFromSessionResponse(sessionResponse);
    }

    /// <summary>
    /// Updates session-level fields from a server response.
    /// </summary>
    public void UpdateFromSessionResponse(UserSessionResponse sessionResponse)
    {
        // If no Account session has started yet, the response's fields are dropped.
        if (CurrentUser != null)
            CurrentUser.IsAccountTypeSelected = sessionResponse.IsAccountTypeSelected;
    }

    public void SelectProfile(Guid? profileId, AgeGroupId? ageGroupId)
    {
        _profileId = profileId;
        // A null age group falls back to no age group (the default), the same as a fresh session.
        _ageGroup = ageGroupId ?? default(AgeGroupId);
        _messenger.Send(new UserProfileSelectedMessage(profileId));
    }

    public void ClearSession()
    {
        // Clear the sticky role before ending the session.
        _preferences.SavedRole = Role.None;
        EndSession("Session cleared");
    }

    /// <summary>
    /// The ids are cleared only after both events fire, so RoleChanged and SessionEnded handlers
    /// can still read the old AccountId and ProfileId. The closing SetProfileCount(0) then raises
    /// ProfileCountChanged with zero.
    /// </summary>
    private void EndSession(string breadcrumb)
    {
        _exceptionReporter.LeaveBreadcrumb(breadcrumb);

        // Role and user are cleared before RoleChanged fires, so handlers already see
        // IsAuthenticated false and CurrentRole as None.
        CurrentUser = null;
        CurrentAccountRole = null;
        CurrentFamilyRole = null;
        RoleChanged?.Invoke(this, new UserSessionRoleChangedArgs { NewRole = Role.None });
        SessionEnded?.Invoke(this, EventArgs.Empty);
        _accountId = null;
        _profileId = null;
        _ageGroup = default(AgeGroupId);
        SetProfileCount(0);
    }

    public void ClearProfile()
    {
        CurrentFamilyRole = null;
        _profileId = null;
        // Unlike the default and EndSession, which use no age group, clearing only the profile leaves
        // the Adult age group in force for rating checks.
        _ageGroup = AgeGroupId.Adult;
    }

    public bool HasRole(string roleName)
    {
        // Matches by exact DisplayName string, not by the Role enum; returns false with no
        // signed-in user.
        return CurrentUser != null && CurrentUser.AccountRoles.Any() && CurrentUser.AccountRoles.Any(r => r.DisplayName == roleName);
    }

    public bool IsRole(Role role)
    {
        // With no active role, CurrentAccountRole is null and this call returns false.
        return CurrentAccountRole?.Role == role;
    }

    public void SwapRole(AccountRole role)
    {
        // Compares only the Role value, so swapping to another AccountRole with the same Role but
        // a different organization is a no-op.
        if (CurrentAccountRole?.Role != role.Role)
        {
            _exceptionReporter.LeaveBreadcrumb("Role swapped", new Dictionary<string, string> { ["newRole"] = role.Role.ToString() });
            _preferences.SavedRole = role.Role;
            CurrentAccountRole = role;
            _messenger.Send(new UserRoleChangedMessage(role.Role));
            RoleChanged?.Invoke(this, new UserSessionRoleChangedArgs { NewRole = role.Role });
        }
    }

    public AccountRoleRequestDto GetAccountRoleRequest()
    {
        // With no active role this yields Role.None and a null organization id.
        return new AccountRoleRequestDto
        {
            Role = CurrentAccountRole?.Role ?? Role.None,
            OrganizationId = CurrentAccountRole?.OrganizationMember?.OrganizationId
        };
    }

    public bool IsRatingAllowed(long ratingId)
    {
        // The age group comes from SelectProfile, ClearProfile or EndSession, so results change as
        // profiles are selected or cleared.
        return AgeGroupRatingFilter.IsAllowed(AgeGroup, ratingId);
    }

    public void UpdateZendaviaPlusStatus(bool status)
    {
        if (CurrentUser != null)
        {
            CurrentUser.HasZendaviaPlus = status;
        }
    }
}
