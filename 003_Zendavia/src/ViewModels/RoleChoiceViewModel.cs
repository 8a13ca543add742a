/*
 * Lets the user pick one of their account roles on a role-choice screen. Initialize copies the
 * session's current role and the user's account roles into per-role properties. RoleClicked
 * handles a string code from the view: two codes open a web form window, and the others set
 * SelectedRole. For a selected role, it loads a skin (gamer role only), swaps the session role,
 * and selects the matching family profile before logging in. When that profile has a PIN, the PIN
 * page opens instead and login is not called here.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Analytics;
using Zendavia.Models;
using Zendavia.Mvvm;
using Zendavia.Resources.Strings;
using Zendavia.Services.Accounts;
using Zendavia.Services.Appearance;
using Zendavia.Services.StateManagement;
using Zendavia.Shells.ZendaviaWebView;
using Zendavia.StateManagement;
using Zendavia.Windowing;
using Zendavia.ViewModels.Abstractions;
using Microsoft.Maui.Controls;
using Role = Zendavia.Shared.Enums.Role;
using ProfileType = Zendavia.Shared.Domain.Enums.ProfileType;
using Zendavia.Data.Constants;

namespace Zendavia.ViewModels;

[QueryProperty(nameof(InitialLogin),"InitialLogin")]
public partial class RoleChoiceViewModel : NavigationEnabledViewModelBase
{
    private readonly IAccountSkinService _accountSkinService;
    private readonly IFamilyProfileService _familyProfileService;
    private readonly IOrganizationService _organizationService;
    private readonly IUserSession _userSession;
    private readonly IAppearanceService _appearanceService;
    public string DevForm = "https://portal.example/developer-form/";
    
    public string KreatorForm = "https://portal.example/kreator-form/";
    
    /// <summary>
    /// Each role field raises change notification for its Has* property, which the view binds to; a
    /// new role field needs a matching NotifyPropertyChangedFor attribute or its flag will go
    /// stale.
    /// </summary>
    [ObservableProperty] [NotifyPropertyChangedFor(nameof(HasGamer))]
    private AccountRole gamer;

    [ObservableProperty] [NotifyPropertyChangedFor(nameof(HasDeveloper))]
    private AccountRole developer;

    [ObservableProperty] [NotifyPropertyChangedFor(nameof(HasSuperDeveloper))]
    private AccountRole superDeveloper;

    [ObservableProperty] [NotifyPropertyChangedFor(nameof(HasKreator))]
    private AccountRole kreator;

    [ObservableProperty] [NotifyPropertyChangedFor(nameof(HasSuperKreator))]
    private AccountRole superKreator;

    [ObservableProperty] [NotifyPropertyChangedFor(nameof(HasDevelopers))]
    private ObservableCollection<AccountRole> developers = [];

    [ObservableProperty] [NotifyPropertyChangedFor(nameof(HasKreators))]
    private ObservableCollection<AccountRole> kreators = [];

    [ObservableProperty] [NotifyPropertyChangedFor(nameof(HasAdmin))]
    private AccountRole admin;

    /// <summary>
    /// Changing SelectedRole refreshes the four selection flags below, which are computed from it
    /// and never stored.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(SelectedRoleNull))]
    [NotifyPropertyChangedFor(nameof(GamerSelected))]
    [NotifyPropertyChangedFor(nameof(SuperKreatorSelected))]
    [NotifyPropertyChangedFor(nameof(SuperDeveloperSelected))]
    private AccountRole selectedRole;
    
   [ObservableProperty]
   private string selectedRoleDisplayType = Strings.PublicPages_RoleChoice_SelectRole;
    

    [ObservableProperty]
    private bool roleExpanderOpen;

    [ObservableProperty] private SolrelioSkin activeSkin;

    [ObservableProperty] private bool initialLogin;

    public RoleChoiceViewModel(ViewModelDeps deps, IAccountSkinService accountSkinService, IFamilyProfileService familyProfileService, IOrganizationService organizationService, IShellManagementService shellManagementService, IUserSession userSession, IAppearanceService appearanceService) : base(deps , shellManagementService)
    {
        _accountSkinService = accountSkinService;
        _familyProfileService = familyProfileService;
        _organizationService = organizationService;
        _userSession = userSession;
        _appearanceService = appearanceService;
    }

    public bool HasGamer => Gamer != null;
    public bool HasDeveloper => Developer != null;
    public bool HasSuperDeveloper => SuperDeveloper != null;
    public bool HasKreator => Kreator != null;
    public bool HasSuperKreator => SuperKreator != null;
    public bool HasDevelopers => Developers is { Count: > 0 };
    public bool HasKreators => Kreators is { Count: > 0 };
    /// <summary>
    /// Admin is offered only while the session's current family profile is the primary one.
    /// </summary>
    public bool HasAdmin => Admin != null && IsMainProfile;
    public bool IsMainProfile => _userSession.CurrentFamilyRole?.ProfileType == ProfileType.Primary;
    
    public bool SelectedRoleNull => SelectedRole == null;
    public bool GamerSelected => SelectedRole != null && SelectedRole.Role == Role.Gamer;
    
    /// <summary>
    /// Checks for Role.Kreator, the same value Initialize uses to fill SuperKreator.
    /// </summary>
    public bool SuperKreatorSelected => SelectedRole != null && SelectedRole.Role == Role.Kreator;
    
    public bool SuperDeveloperSelected => SelectedRole != null && SelectedRole.Role == Role.Developer;

    /// <summary>
    /// Busy is raised and cleared around purely synchronous work, so no await happens in between.
    /// </summary>
    public override void Initialize()
    {
        SetIsBusy(true);

        if (_userSession.CurrentAccountRole != null)
            SelectedRole = _userSession.CurrentAccountRole;

        // When CurrentUser is null, the role properties keep whatever values they already had.
        // FirstOrDefault keeps only the first role of each kind, and a missing role stays null,
        // which hides it through its Has* flag.
        if (_userSession.CurrentUser != null)
        {
            Gamer = _userSession.CurrentUser.AccountRoles.FirstOrDefault(a => a.Role == Role.Gamer);
            SuperDeveloper = _userSession.CurrentUser.AccountRoles.FirstOrDefault(a => a.Role == Role.Developer);
            Admin = _userSession.CurrentUser.AccountRoles.FirstOrDefault(a => a.Role == Role.Admin);
            SuperKreator = _userSession.CurrentUser.AccountRoles.FirstOrDefault(a => a.Role == Role.Kreator);
        }
        
        SetIsBusy(false);
    }

    [RelayCommand]
    async Task RoleClicked(string role)
    {
        SetIsBusy(true);
        // Codes arrive from the view as strings. An unmatched code leaves SelectedRole unchanged,
        // so the flow below continues with the previous selection.
        switch (role)
        {
            case "1":
                // Clicking the gamer role while it is already selected returns early without
                // swapping the role or logging in again.
                if (GamerSelected)
                {
                    SetIsBusy(false);
                    return;
                }
                SelectedRole = Gamer;
                break;
            case "2":
                // The form codes only open a secondary web window and return before any session
                // change.
                ShellManagementService.OpenShell<AppShell>(WindowIdentifiers.ZendaviaWebView, ZendaviaWindowType.SecondaryApp,
        launchUrl:KreatorForm);
                
                SetIsBusy(false);
                return;
            case "3":
                ShellManagementService.OpenShell<AppShell>(WindowIdentifiers.ZendaviaWebView, ZendaviaWindowType.SecondaryApp,
                launchUrl: DevForm);

                SetIsBusy(false);
                return;
            case "4":
                // Admin can be null here, and the null check below then stops the flow.
                SelectedRole = Admin;
                break;
        }

        if (SelectedRole == null)
        {
            SetIsBusy(false);
            return;
        }
        
        if (SelectedRole.Role == Role.Gamer)
        {
            // When no skin id is set, the code writes 1 onto the role object itself, so it
            // persists on that role.
            SelectedRole.SolrelioSkinId ??= 1;
            ActiveSkin = await _accountSkinService.GetById(SelectedRole.SolrelioSkinId.Value);
            // If the lookup returns null, the appearance service gets a skin named "kai" instead,
            // while ActiveSkin stays null.
            _appearanceService.ActiveSkin = ActiveSkin ?? new SolrelioSkin { Name = "kai" };
        }

        // The swap must happen first because profile selection and login both read
        // _userSession.CurrentRole. The session keeps the new role even if profile selection then
        // fails.
        _userSession.SwapRole(SelectedRole);

        // False means either the PIN page was opened or profile selection failed; in both cases
        // login is skipped.
        if (!await SelectProfileForRoleAsync(_userSession.CurrentRole))
        {
            SetIsBusy(false);
            return;
        }

        await ShellManagementService.LoginAsync(_userSession.CurrentRole);
        SetIsBusy(false);
    }

    /// <summary>
    /// Returns true when the role has no profile type or the account has no profile of that type,
    /// so login goes ahead without switching profiles.
    /// </summary>
    private async Task<bool> SelectProfileForRoleAsync(Role role)
    {
        var profileType = MapRoleToProfileType(role);
        if (!profileType.HasValue)
            return true;

        var profiles = await _familyProfileService.GetAccountProfiles();
        var targetProfile = profiles.FirstOrDefault(p => p.ProfileType == profileType.Value);
        if (targetProfile == null)
            return true;

        if (targetProfile.HasPin)
        {
            // The PIN page gets the profile id and a non-null name; a missing FamilyName becomes
            // an empty string.
            var pinParams = new Dictionary<string, object>
            {
                ["ProfileId"] = targetProfile.ProfileId,
                ["ProfileName"] = targetProfile.FamilyName ?? string.Empty
            };
            await GoToPageAsync("ProfilePinPage", NavigationPageName.FamilyProfilePinPage, true, pinParams);
            return false;
        }

        // The second argument is null because this branch is reached only for profiles without a
        // PIN.
        var selectResult = await _familyProfileService.SelectProfile(targetProfile.ProfileId, null);
        if (selectResult.Success)
            return true;

        return false;
    }

    /// <summary>
    /// Example: SuperDeveloper maps to the Developer profile type; any role not listed maps to
    /// null, which lets the caller skip profile selection.
    /// </summary>
    private static ProfileType? MapRoleToProfileType(Role role) =>
        role switch
        {
            Role.Gamer => ProfileType.Primary,
            Role.Developer or Role.SuperDeveloper => ProfileType.Developer,
            Role.Kreator or Role.SuperKreator => ProfileType.Kreator,
            Role.Admin => ProfileType.Admin,
            _ => null
        };
}
