/*
 * Runs the login screen. It checks the entered email, signs in through the account service, then
 * chooses the next screen from the saved role, the session state and the subscription or debug
 * flag. InitializeAsync loads any saved credentials and logs in by itself when both an email and a
 * password were found. After a successful sign-in it shows the startup splash, applies the
 * account's language, and selects the primary family profile directly or sends the user to a PIN
 * page. On failure it hides the splash and shows an error, and each return from Login clears
 * IsBusy.
 */
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Analytics;
using Zendavia.Mvvm;
using Zendavia.ViewModels.Abstractions;
using System.Threading.Tasks;
using Zendavia.Resources.Strings;
using Zendavia.Services.Auth;
using Zendavia.Services;
using System.Collections.Generic;
using Zendavia.Environmental;
using Zendavia.Mvvm;
using Zendavia.Services;
using Zendavia.Services.Accounts;
using Zendavia.Services.Auth;
using Zendavia.Services.StateManagement;
using Zendavia.Shared.Enums;
using Zendavia.Shells.Account.Registration;
using Zendavia.StateManagement;
using Zendavia.ViewModels.Abstractions;
using Zendavia.Windowing;
using LormeDor.Core.Services;
using System;
using System.Linq;

namespace Zendavia.ViewModels;

public partial class LoginViewModel : NavigationEnabledViewModelBase
{
    #region Services
    private readonly IAuthService _authService;
    private readonly IAccountService _accountService;
    private readonly IFamilyProfileService _familyProfileService;
    private readonly IUpdateService _updateService;
    private readonly IUserSession _userSession;
    private readonly IZendaviaPreferences _zendaviaPrefs;
    private readonly ILanguageService _languageService;
    #endregion


    #region Bindable Properties


    /// <summary>
    /// ValidLogin and InvalidLogin are computed from this field, so these attributes raise change
    /// notifications for both whenever Validity is assigned. It starts as valid, so no error state
    /// is shown before the first attempt.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(ValidLogin))]
    [NotifyPropertyChangedFor(nameof(InvalidLogin))]
    private LoginValidity validity = LoginValidity.valid;
    public bool ValidLogin { get => validity == LoginValidity.valid; }
    public bool InvalidLogin { get => validity == LoginValidity.invalid; }

    [ObservableProperty]
    private bool isDebug;

    [ObservableProperty]
    private string email = "";

    /// <summary>
    /// The placeholder texts are resource strings upper-cased once, when the view model is built.
    /// </summary>
    [ObservableProperty]
    private string placeholderEmail = Strings.Common_Profile_Email.ToUpper();

    [ObservableProperty]
    private string password = "";

    [ObservableProperty]
    private string placeholderPassword = Strings.DeveloperPages_Settings_Password.ToUpper();

    [ObservableProperty]
    private string errorMessage = "";

    [ObservableProperty]
    private bool saveLoginInfo = false;
    [ObservableProperty]
    private bool passVisible = true;

    [ObservableProperty]
    private bool isBusy;

    [ObservableProperty]
    private bool initializing;
    [ObservableProperty]
    private string currentVersion = "";
    [ObservableProperty]
    private bool incorrectLogin;
    #endregion
    public LoginViewModel(
        ViewModelDeps deps,
        IAccountService accountService,
        IAuthService authService,
        IFamilyProfileService familyProfileService,
        IShellManagementService shellManagementService,
        IUpdateService updateService,
        IUserSession userSession,
        IZendaviaPreferences zendaviaPrefs,
        ILanguageService languageService,
        BuildConfiguration buildConfiguration) : base(deps, shellManagementService)
    {
        _accountService = accountService;
        _authService = authService;
        _familyProfileService = familyProfileService;
        _updateService = updateService;
        _userSession = userSession;
        _zendaviaPrefs = zendaviaPrefs;
        _languageService = languageService;
        // In Login, a debug build takes the same route as a Zendavia Plus account and goes to the
        // family profiles page.
        IsDebug = buildConfiguration.IsDebug;
    }


    public override async Task InitializeAsync()
    {
        // Initializing stays true across loading the saved credentials and any automatic login,
        // and is reset only after they finish.
        Initializing = true;
        CurrentVersion = string.Format(Strings.Common_Misc_VersionFmt, _updateService.CurrentVersion).ToUpper();
        var savedEmail = await _authService.GetSavedEmail();
        if (savedEmail != null)
        {
            Email = savedEmail;
        }
        var savedPassword = await _authService.GetSavedPassword();
        if (savedPassword != null)
        {
            Password = savedPassword;
        }

        // Automatic login needs both values. Setting SaveLoginInfo to true first passes true to
        // the account service, so the saved credentials are kept.
        if (!string.IsNullOrEmpty(Email) && !string.IsNullOrEmpty(Password))
        {
            SaveLoginInfo = true;
            await Login();

        }
        Initializing = false;

    }


    /// <summary>
    /// The splash is hidden before the base handling so the failure is not left behind it.
    /// </summary>
    protected override void OnInitializationFailed(Exception ex)
    {
        ShellManagementService.HideStartupSplash();
        base.OnInitializationFailed(ex);
    }

    private bool IsValidEmail(string email)
    {
        try
        {
            var addr = new System.Net.Mail.MailAddress(email);
            return addr.Address == email.Trim();
        }
        catch
        {
            return false;
        }
    }


    [RelayCommand]
    public async Task Login()
    {
        IsBusy = true;
        // An empty or whitespace-only email is rejected before the format check, with a "required"
        // message rather than an invalid-format one.
        if (string.IsNullOrWhiteSpace(Email))
        {
            // Login can run during startup through InitializeAsync, so each early failure hides
            // the splash before showing the error.
            ShellManagementService.HideStartupSplash();


            ErrorMessage = string.Format(Strings.Common_Validation_RequiredFmt, Strings.Common_Profile_Email);
            Validity = LoginValidity.invalid;
            IsBusy = false;
            return;
        }
        if (!IsValidEmail(Email))
        {
            ShellManagementService.HideStartupSplash();

            ErrorMessage = Strings.Common_Validation_ValidEmail;
            Validity = LoginValidity.invalid;
            IsBusy = false;
            return;
        }

        // SaveLoginInfo is passed with the credentials, so the toggle decides whether they are
        // saved.
        var result = await _accountService.Login(Email, Password, SaveLoginInfo);

        if (result.Success)
        {
            Validity = LoginValidity.valid;
            // The splash is shown again, with a 500 ms pause, before the culture and profile work
            // that follows.
            await ShellManagementService.ShowStartupSplashAsync();
            await Task.Delay(500);
            await ApplyAccountCultureAsync();

            // A saved Developer role takes priority over the session checks, and the saved role is
            // passed to the shell.
            if (_zendaviaPrefs.SavedRole == Role.Developer)
            {
                var selected = await SelectPrimaryProfileAsync();
                // False means SelectPrimaryProfileAsync has already navigated to the PIN page, so
                // the shell login is skipped here.
                if (!selected)
                {
                    IsBusy = false;
                    return;
                }

                await ShellManagementService.LoginAsync(_zendaviaPrefs.SavedRole);
            }
            else if (!_userSession.IsAccountTypeSelected)
            {
                var selected = await SelectPrimaryProfileAsync();
                if (!selected)
                {
                    IsBusy = false;
                    return;
                }

                // A session role still None falls back to Gamer.
                var effectiveRole = _userSession.CurrentRole != Role.None ? _userSession.CurrentRole : Role.Gamer;
                await ShellManagementService.LoginAsync(effectiveRole);
            }
            else if (_userSession.HasZendaviaPlus || IsDebug)
            {
                // With Plus or in debug, the user picks from the family profiles page, and no
                // shell login happens here.
                await GoToPageAsync("FamilyProfilePage", NavigationPageName.FamilyProfiles, true, new Dictionary<string, object>());
            }
            else
            {
                await HandleNonPlusProfileSelection();
            }
        }
        else
        {
            ShellManagementService.HideStartupSplash();
            // When the result has no error, the previous ErrorMessage stays as it is, but the
            // screen is still marked invalid.
            if (result.Error is not null)
            {
                ErrorMessage = result.Error.ErrorDetail;
            }
            Validity = LoginValidity.invalid;
        }
        IsBusy = false;
    }

    /// <summary>
    /// This follows the same primary-profile rules as SelectPrimaryProfileAsync, but it also does
    /// the shell login itself. When there is no primary profile, or it has no PIN, it logs in with
    /// the session role, using Gamer when that role is None.
    /// </summary>
    private async Task HandleNonPlusProfileSelection()
    {
        var profiles = await _familyProfileService.GetAccountProfiles();
        // Only the first profile of type Primary is considered, and any others are ignored.
        var primary = profiles.FirstOrDefault(p => p.ProfileType == Shared.Domain.Enums.ProfileType.Primary);

        if (primary is null)
        {
            // No primary profile — proceed without profile selection
            var effectiveRoleNoProfile = _userSession.CurrentRole != Role.None ? _userSession.CurrentRole : Role.Gamer;
            await ShellManagementService.LoginAsync(effectiveRoleNoProfile);
            return;
        }

        if (primary.HasPin)
        {
            // The profile count is stored in the session before the PIN page opens, the same as in
            // SelectPrimaryProfileAsync.
            _userSession.SetProfileCount(profiles.Count());
            var p = new Dictionary<string, object>
            {
                ["ProfileId"] = primary.ProfileId,
                ["ProfileName"] = primary.FamilyName ?? string.Empty
            };
            await GoToPageAsync("ProfilePinPage", NavigationPageName.FamilyProfilePinPage, true, p);
        }
        else
        {
            await _familyProfileService.SelectProfile(primary.ProfileId);
            var effectiveRole = _userSession.CurrentRole != Role.None ? _userSession.CurrentRole : Role.Gamer;
            await ShellManagementService.LoginAsync(effectiveRole);
        }
    }


    /// <summary>
    /// This does nothing when there is no current user or when the user's language id does not
    /// resolve. In those cases the current culture is left unchanged.
    /// </summary>
    private async Task ApplyAccountCultureAsync()
    {
        if (_userSession.CurrentUser is not { } user)
        {
            return;
        }

        if (await _languageService.TryResolveLanguageAsync(user.LanguageId) is { } language)
        {
            _languageService.ApplyCulture(language);
        }
    }


    /// <summary>
    /// The return value tells the caller whether to go on to the shell login. It is true when no
    /// primary profile exists, with nothing selected, or after selecting a primary profile that has
    /// no PIN. It is false after navigating to the PIN page.
    /// </summary>
    private async Task<bool> SelectPrimaryProfileAsync()
    {
        var profiles = await _familyProfileService.GetAccountProfiles();
        var primary = profiles.FirstOrDefault(p => p.ProfileType == Shared.Domain.Enums.ProfileType.Primary);

        if (primary is null)
        {
            return true;
        }

        if (primary.HasPin)
        {
            _userSession.SetProfileCount(profiles.Count());
            var p = new Dictionary<string, object>
            {
                ["ProfileId"] = primary.ProfileId,
                ["ProfileName"] = primary.FamilyName ?? string.Empty
            };
            // The profile id and the family name are passed to the PIN page, with an empty string
            // when the name is null.
            await GoToPageAsync("ProfilePinPage", NavigationPageName.FamilyProfilePinPage, true, p);
            return false;
        }

        await _familyProfileService.SelectProfile(primary.ProfileId);
        return true;
    }


    #region Commands 

    [RelayCommand]
    private void TogglePasswordVisibility()
    {
        // This only flips the bound flag; the view decides how PassVisible is shown.
        PassVisible = !PassVisible;
    }

    [RelayCommand]
    private void ToggleSaveLoginInfo()
    {
        // The flag is read when Login calls the account service, so changing it after login has no
        // effect on that call.
        SaveLoginInfo = !SaveLoginInfo;
    }

    [RelayCommand]
    private async Task ToResetPassword()
    {
        await GoToPageAsync("ForgotPage", NavigationPageName.Untracked, true, new Dictionary<string, object>());
    }

    [RelayCommand]
    private void ToRegister()
    {
        // The registration window is opened as a separate shell rather than by navigation within
        // this one.
        ShellManagementService.OpenShell<AppShell>(-5L, ZendaviaWindowType.Registration);
    }
    #endregion

    /// <summary>
    /// The values start at 1, so default(LoginValidity) matches neither and would make both
    /// ValidLogin and InvalidLogin false.
    /// </summary>
    public enum LoginValidity
    {
        valid = 1,
        invalid = 2,
    }
}
