/*
 * Lists the account's family profiles and signs into one of them, managing the startup splash
 * along the way. Loading marks the profile whose id matches the session's current profile, records
 * the count in the session, and selects automatically when exactly one profile exists. Selecting
 * goes straight to the hub for the current profile, or to a PIN page for a PIN-protected one.
 * Otherwise it shows the splash and signs in. The splash is hidden on every path except a handoff
 * to the shell's login. IsLoading, LoadFailed and SelectFailed drive the view's states.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Analytics;
using Zendavia.Models;
using Zendavia.Mvvm;
using Zendavia.Services.Accounts;
using Zendavia.Services.StateManagement;
using Zendavia.Shared.Enums;
using Zendavia.StateManagement;
using Zendavia.ViewModels.Abstractions;

namespace Zendavia.ViewModels.Gamers;

public partial class FamilyProfileViewModel : NavigationEnabledViewModelBase
{
    private readonly IFamilyProfileService _familyProfileService;
    private readonly IUserSession _userSession;

    public FamilyProfileViewModel(
        ViewModelDeps deps,
        IFamilyProfileService familyProfileService,
        IShellManagementService shellManagementService,
        IUserSession userSession)
        : base(deps, shellManagementService)
    {
        _familyProfileService = familyProfileService;
        _userSession = userSession;
    }

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(ProfilesLoaded))]
    private ObservableCollection<FamilyRole> familyRoles = [];

    /// <summary>
    /// Starts true so the view shows its loading state before InitializeAsync runs.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(ProfilesLoaded))]
    private bool isLoading = true;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(ProfilesLoaded))]
    private bool loadFailed;

    [ObservableProperty]
    private bool selectFailed;

    /// <summary>
    /// Re-notified whenever any of its three inputs changes; for example, a finished load with zero
    /// roles yields false, because LoadFailed is set and Count is 0.
    /// </summary>
    public bool ProfilesLoaded => !IsLoading && !LoadFailed && FamilyRoles.Count > 0;

    public override async Task InitializeAsync()
    {
        await LoadProfilesAsync();

        // With exactly one profile the load already tried to sign in; the splash stays up only if
        // that sign-in did not fail, since a successful login hands the splash to the shell. A
        // failed load also hides it.
        if (FamilyRoles.Count != 1 || SelectFailed || LoadFailed)
        {
            ShellManagementService.HideStartupSplash();
        }
    }

    protected override void OnInitializationFailed(Exception ex)
    {
        // Hides the splash when initialization throws, so the view is not left covered.
        ShellManagementService.HideStartupSplash();
        base.OnInitializationFailed(ex);
    }

    [RelayCommand]
    private async Task RetryLoad()
    {
        await LoadProfilesAsync();
    }

    private async Task LoadProfilesAsync()
    {
        // Reset before every attempt, so RetryLoad clears an earlier failure flag.
        IsLoading = true;
        LoadFailed = false;

        try
        {
            var profiles = await _familyProfileService.GetAccountProfiles();
            var currentProfileId = _userSession.CurrentFamilyRole?.ProfileId;

            foreach (var profile in profiles)
            {
                // With no current role in the session, every profile ends up false.
                profile.IsCurrentProfile = currentProfileId.HasValue && profile.ProfileId == currentProfileId.Value;
            }

            FamilyRoles = new ObservableCollection<FamilyRole>(profiles);

            _userSession.SetProfileCount(FamilyRoles.Count());

            // An empty list counts as a failure, so the view shows the error state rather than an
            // empty list.
            LoadFailed = FamilyRoles.Count == 0;

            if (FamilyRoles.Count == 1)
            {
                // Runs inside the try, so an exception escaping SelectProfile is caught here and
                // becomes LoadFailed.
                await SelectProfile(FamilyRoles[0]);
            }
        }
        catch (Exception)
        {
            LoadFailed = true;
        }
        finally
        {
            IsLoading = false;
        }
    }

    [RelayCommand]
    private async Task SelectProfile(FamilyRole role)
    {
        if (role is null)
        {
            return;
        }

        var currentProfileId = _userSession.CurrentFamilyRole?.ProfileId;
        // Reselecting the profile already in use skips both PIN entry and sign-in.
        if (currentProfileId.HasValue && currentProfileId.Value == role.ProfileId)
        {
            await GoToHub();
            return;
        }

        SelectFailed = false;

        if (role.HasPin)
        {
            // The PIN page receives the id and name; the splash is not shown on this path.
            await GoToPageAsync(
                "ProfilePinPage",
                NavigationPageName.FamilyProfilePinPage,
                true,
                new Dictionary<string, object>
                {
                    ["ProfileId"] = role.ProfileId,
                    ["ProfileName"] = role.FamilyName ?? string.Empty
                },
                false,
                true);

            return;
        }

        await ShellManagementService.ShowStartupSplashAsync();

        // Set before LoginAsync is awaited, so the finally leaves the splash to the shell even if
        // LoginAsync throws. Any other exit hides it, including an exception from SelectProfile.
        var handedOff = false;

        try
        {
            var loginResult = await _familyProfileService.SelectProfile(role.ProfileId, null);

            if (loginResult.Success)
            {
                // Falls back to Gamer when the session has no known role after sign-in.
                var userRole = _userSession.CurrentRole != Role.None ? _userSession.CurrentRole : Role.Gamer;

                handedOff = true;
                await ShellManagementService.LoginAsync(userRole);
                return;
            }

            // A failed result keeps the user on this page; for a single profile it also makes
            // InitializeAsync hide the splash.
            SelectFailed = true;
        }
        finally
        {
            if (!handedOff)
            {
                ShellManagementService.HideStartupSplash();
            }
        }
    }
}
