/*
 * Backs an account settings page split into tabs chosen by PageFocus: general account actions,
 * language, sound and Solrelioler choice, and a family profile list with a per-profile editor.
 * Initialize copies state from the user session and the sound service, then InitializeAsync loads
 * languages and the profile list from the family profile service. Edits are staged in the New…
 * fields and sent only by the save commands, which compare them with the stored FamilyRole to
 * decide which service calls to make. ActiveFamilyRole is the session's own profile and is written
 * back into the session on every change, while CurrentFamilyRole is the profile open in the
 * editor, or null while a new one is being created. PIN changes go through popups and may ask for
 * the current PIN first.
 */
using Zendavia.Services.StateManagement;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Runtime.Versioning;
using System.Text.RegularExpressions;
using System.Windows.Input;
using AsyncAwaitBestPractices;
using CommunityToolkit.Maui;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Views;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Controls.Popups;
using Zendavia.Models;
using Zendavia.Mvvm;
using Zendavia.Resources.Strings;
using Zendavia.Services;
using Zendavia.Services.Accounts;
using Zendavia.Services.Audio.Interfaces;
using Zendavia.Services.Popups;
using Zendavia.Shared.Domain.Enums;
using Zendavia.Shared.Domain.Enums.EntityIds;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shells.Account.Deletion;
using Zendavia.StateManagement;
using Zendavia.Utilities;
using Zendavia.ViewModels.Abstractions;
using Zendavia.Windowing;
using LormeDor.Focus;
using LormeDor.Input;
using LormeDor.Input.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Storage;
using Environment = Zendavia.Environmental.EnvironmentHelpers;

namespace Zendavia.ViewModels.Gamers;

[QueryProperty(nameof(PageParams), "focus")]
public partial class AccountSettingsViewModel : NavigationEnabledViewModelBase, IFocusCancel, IFocusCommand
{
    readonly IAccountRoleService _accountRoleService;
    readonly IAccountService _accountService;
    readonly IFamilyProfileService _familyProfileService;
    readonly ILanguageService _languageService;
    readonly ISoundEffectService _soundEffects;
    readonly IUserSession _userSession;
    readonly IInputManager _inputManager;
    readonly IToastService _toastService;
    readonly IZendaviaPlusGuard _zendaviaPlusGuard;
    /// <summary>
    /// Used only to build the PIN popups through ActivatorUtilities, which fills their constructor
    /// parameters from the container.
    /// </summary>
    readonly IServiceProvider _serviceProvider;
    readonly IZendaviaPopupPresenter _popupPresenter;

    /// <summary>
    /// Only stores dependencies and creates an empty Languages collection; all data is loaded later
    /// in Initialize and InitializeAsync.
    /// </summary>
    public AccountSettingsViewModel(
        ViewModelDeps deps,
        IAccountRoleService accountRoleService,
        IAccountRoleIntegrationService accountRoleIntegrationService,
        IAccountService accountService,
        IFamilyProfileService familyProfileService,
        ILanguageService languageService,
        IShellManagementService shellManagementService,
        IUserSession userSession,
        ISoundEffectService soundEffects,
        IInputManager inputManager,
        IToastService toastService,
        IServiceProvider serviceProvider,
        IZendaviaPlusGuard zendaviaPlusGuard,
        IZendaviaPopupPresenter popupPresenter) : base(deps, shellManagementService)
    {
        _accountRoleService = accountRoleService;
        _accountService = accountService;
        _familyProfileService = familyProfileService;
        _languageService = languageService;
        _userSession = userSession;
        _soundEffects = soundEffects;
        _inputManager = inputManager;
        _toastService = toastService;
        _zendaviaPlusGuard = zendaviaPlusGuard;
        _serviceProvider = serviceProvider;
        _popupPresenter = popupPresenter;

        // Starts empty so bindings have a collection before InitializeAsync replaces it with the
        // loaded languages.
        Languages = [];
    }

    /// <summary>
    /// True only when the session reports the subscription and ZendaviaPlusFlag, copied from the
    /// session in Initialize, is also set.
    /// </summary>
    public bool HasZendaviaPlus => _userSession.HasZendaviaPlus && ZendaviaPlusFlag;

    [ObservableProperty] bool zendaviaPlusFlag;

    [ObservableProperty]
    ObservableCollection<Language> languages;

    /// <summary>
    /// Synchronous setup that reads from the session and the sound service. The editor's staging
    /// fields are seeded from ActiveFamilyRole, so an immediate save compares equal values and
    /// finds no change.
    /// </summary>
    public override void Initialize()
    {
        ZendaviaPlusFlag = _userSession.ZendaviaPlusFlag;
        // Assigning ActiveFamilyRole runs OnActiveFamilyRoleChanged, which writes the same value
        // back into the session and refreshes both icon delete button flags.
        ActiveFamilyRole = _userSession.CurrentFamilyRole;
        ActiveEmail = _userSession.CurrentUser?.Email;
        
        // Initialize the new edit intake fields if ActiveFamilyRole is already loaded
        if (ActiveFamilyRole is not null)
        {
            NewActiveProfileIcon = ActiveFamilyRole.ProfileImageUrl;
            NewActiveProfileDisplayName = ActiveFamilyRole.FamilyName ?? string.Empty;
            ActiveProfileBiography = ActiveFamilyRole.Biography;
        }
        IsMuted = _soundEffects.IsMuted;
        // Goes through SetVolumeFromService rather than the Volume setter, so loading the stored
        // level does not write it back to the sound service.
        SetVolumeFromService(_soundEffects.Volume);
        
        // Initialize solrelioler selection
        SelectedSolrelioler = ZendaviaPreferences.DefaultControllerType;
            
        // A null session profile gives false, since null never equals Primary.
        IsMainProfile = _userSession.CurrentFamilyRole?.ProfileType == ProfileType.Primary;
        // The Locale tab exists only in the development environment; IsLocaleFocused also checks
        // this flag.
        LocaleVisible = Environment.IsDevelopment;
        
        // Notify that ShowProfileIconDeleteButton may have changed since ActiveFamilyRole was just set
        OnPropertyChanged(nameof(ShowProfileIconDeleteButton));
    }

    /// <summary>
    /// Must await the language service first, because Languages is built from its dictionary
    /// values.
    /// </summary>
    public override async Task InitializeAsync()
    {
        await _languageService.EnsureLoadedAsync();

        Languages = new ObservableCollection<Language>(_languageService.Languages.Values);
        // This moves SelectedLanguage from null to a value, which OnSelectedLanguageChanging
        // treats as initial load and does not push to the services. If the user's LanguageId
        // matches no entry, SelectedLanguage stays null.
        SelectedLanguage = Languages.FirstOrDefault(a => a.Id == (_userSession.CurrentUser?.LanguageId));

        await LoadProfilesAsync();
    }

    /// <summary>
    /// Replaces FamilyRoles with a fresh collection from the service, so OnFamilyRolesChanged moves
    /// the CollectionChanged handler to the new list and pushes its count to the session. Each
    /// entry's IsCurrentProfile is set by comparing ProfileIds with the session's current profile;
    /// a null session profile marks none. Ten or more profiles sets HasMaxProfiles, so 9 loaded
    /// gives false and 10 gives true.
    /// </summary>
    async Task LoadProfilesAsync()
    {
        var profiles = await _familyProfileService.GetAccountProfiles();

        FamilyRoles = new ObservableCollection<FamilyRole>(profiles);

        // Mark which profile is currently active
        foreach (var profile in FamilyRoles)
            profile.IsCurrentProfile = profile.ProfileId == _userSession.CurrentFamilyRole?.ProfileId;

        // Enforce maximum of 10 family profiles
        if (FamilyRoles.Count >= 10)
            HasMaxProfiles = true;
        else
            HasMaxProfiles = false;
    }

    /// <summary>
    /// Runs on every add, remove or replace in the displayed list, keeping the session's profile
    /// count and HasMaxProfiles in step; removing one of 10 profiles gives 9 and clears
    /// HasMaxProfiles.
    /// </summary>
    void FamilyRoles_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        _userSession.SetProfileCount(FamilyRoles.Count);
        HasMaxProfiles = FamilyRoles.Count >= 10;
    }

    /// <summary>
    /// Each tab flag is recomputed whenever PageFocus changes, through the NotifyPropertyChangedFor
    /// list on pageFocus.
    /// </summary>
    public bool IsGeneralFocused        => PageFocus == Focus.General;
    public bool IsHistoryFocused        => PageFocus == Focus.History;
    /// <summary>
    /// Locale counts as focused only when LocaleVisible is also true, so outside development the
    /// tab content stays hidden even if PageFocus is Locale.
    /// </summary>
    public bool IsLocaleFocused         => PageFocus == Focus.Locale && LocaleVisible;
    public bool IsIntegrationsFocused   => PageFocus == Focus.Integrations;
    public bool IsSolreliolerFocused     => PageFocus == Focus.Solrelioler;
    public bool IsFamilyProfilesFocused => PageFocus == Focus.FamilyProfiles;
    public bool IsFamilyProfileEditFocused => PageFocus == Focus.FamilyProfileEdit;
    /// <summary>
    /// Both the list and the editor belong to the profiles tab, so the tab stays highlighted while
    /// a profile is open.
    /// </summary>
    public bool IsProfilesTabActive => IsFamilyProfilesFocused || IsFamilyProfileEditFocused;
    
    /// <summary>
    /// Length counts every character, spaces included: "Al" fails at 2, "Alex" passes at 4, and 31
    /// characters fail. A whitespace-only name fails whatever its length.
    /// </summary>
    public bool IsActiveDisplayNameValid =>
        !string.IsNullOrWhiteSpace(NewActiveProfileDisplayName)
        && NewActiveProfileDisplayName.Length >= 3
        && NewActiveProfileDisplayName.Length <= 30;

    public bool IsFamilyDisplayNameValid =>
        !string.IsNullOrWhiteSpace(NewFamilyProfileDisplayName)
        && NewFamilyProfileDisplayName.Length >= 3
        && NewFamilyProfileDisplayName.Length <= 30;

    public bool HasNewActiveProfileIcon => !string.IsNullOrWhiteSpace(NewActiveProfileIcon);
    public bool HasNewFamilyProfileIcon => !string.IsNullOrWhiteSpace(NewFamilyProfileIcon);
    /// <summary>
    /// Compares profile ids, so two nulls count as equal; while a new profile is being created
    /// CurrentFamilyRole is null and this is false as long as ActiveFamilyRole is set.
    /// </summary>
    public bool IsEditingMainProfile => ActiveFamilyRole?.ProfileId == CurrentFamilyRole?.ProfileId;

    /// <summary>
    /// Setting PageFocus raises every tab flag listed here, then OnPageFocusChanged runs.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsGeneralFocused))]
    [NotifyPropertyChangedFor(nameof(IsHistoryFocused))]
    [NotifyPropertyChangedFor(nameof(IsLocaleFocused))]
    [NotifyPropertyChangedFor(nameof(IsIntegrationsFocused))]
    [NotifyPropertyChangedFor(nameof(IsSolreliolerFocused))]
    [NotifyPropertyChangedFor(nameof(IsFamilyProfilesFocused))]
    [NotifyPropertyChangedFor(nameof(IsFamilyProfileEditFocused))]
    [NotifyPropertyChangedFor(nameof(IsProfilesTabActive))]
    Focus pageFocus = Focus.General;
    /// <summary>
    /// When the Locale tab opens before any language was chosen, SelectedLanguage is filled from
    /// the user's LanguageId; since it comes from null, OnSelectedLanguageChanging again treats it
    /// as initial load.
    /// </summary>
    partial void OnPageFocusChanged(Focus value)
    {
        if (value == Focus.Locale && SelectedLanguage is null)
        {
            SelectedLanguage = Languages.FirstOrDefault(x => x.Id == _userSession.CurrentUser?.LanguageId);
        }
        
    }
    
    /// <summary>
    /// Matches 4 to 6 digit characters and nothing else: "1234" and "123456" match, "123" and
    /// "12a4" do not.
    /// </summary>
    [GeneratedRegex(@"^\d{4,6}$")]
    private static partial Regex PinFormatRegex();

    /// <summary>
    /// Validates that NewProfilePin (4–6 digits) and ConfirmProfilePin match.
    /// Returns a non-empty error string when invalid, or empty string when valid.
    /// </summary>
    public string PinValidationError
    {
        get
        {
            // Both fields empty is not an error, so nothing shows before the user starts typing.
            if (string.IsNullOrEmpty(NewProfilePin) && string.IsNullOrEmpty(ConfirmProfilePin))
                return string.Empty;

            // Format is checked only on NewProfilePin; ConfirmProfilePin is judged by equality
            // alone. New "1234" with confirm "123" passes the format check and then fails on
            // mismatch.
            if (!string.IsNullOrEmpty(NewProfilePin) && !PinFormatRegex().IsMatch(NewProfilePin))
                return Strings.Common_Validation_ValidPin;

            if (NewProfilePin != ConfirmProfilePin)
                return Strings.Common_Popup_PinNoMatch;

            return string.Empty;
        }
    }

    /// <summary>
    /// Derived from PinValidationError, so it and PinBorderColor refresh whenever either PIN field
    /// raises its NotifyPropertyChangedFor list.
    /// </summary>
    public bool HasPinError => !string.IsNullOrEmpty(PinValidationError);

    /// <summary>
    /// Red when PinValidationError has text, otherwise no visible border.
    /// </summary>
    public Color PinBorderColor => HasPinError ? Color.FromArgb("#f44336") : Colors.Transparent;

    /// <summary>
    /// Red while the staged name fails IsActiveDisplayNameValid, which includes an empty field.
    /// </summary>
    public Color DisplayNameBorderColor => !IsActiveDisplayNameValid ? Colors.Red : Colors.Transparent;
    public Color DisplayNameFamilyBorderColor => !IsFamilyDisplayNameValid ? Colors.Red : Colors.Transparent;

    /// <summary>
    /// Holds the outcome text shown after ResetPassword.
    /// </summary>
    [ObservableProperty]
    string successMessage = string.Empty;
    
    [ObservableProperty]
    ObservableCollection<FamilyRole> familyRoles = [];
    /// <summary>
    /// Moves the CollectionChanged subscription from the old collection to the new one, so only the
    /// displayed list reports to the session. The initial count is pushed here because replacing
    /// the collection raises no CollectionChanged.
    /// </summary>
    partial void OnFamilyRolesChanged(ObservableCollection<FamilyRole>? oldValue, ObservableCollection<FamilyRole> newValue)
    {
        if (oldValue is not null)
            oldValue.CollectionChanged -= FamilyRoles_CollectionChanged;

        if (newValue is not null)
        {
            newValue.CollectionChanged += FamilyRoles_CollectionChanged;

            // Push the initial count to the session
            _userSession.SetProfileCount(newValue.Count);
        }
    }

    /* ACTIVE PROFILE EDITING STARTS HERE */
    /* ================================== */

    /// <summary>
    /// Gets or sets the model of the currently active profile being edited.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(ShowProfileIconDeleteButton))]
    AccountRole? activeModel;

    /// <summary>
    /// The session's own profile, edited in the General tab, as opposed to CurrentFamilyRole, which
    /// is whatever profile the family editor has open.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(ShowFamilyProfileIconDeleteButton))]
    [NotifyPropertyChangedFor(nameof(IsEditingMainProfile))]
    FamilyRole? activeFamilyRole;
    /// <summary>
    /// Any assignment goes straight into the session, so a profile returned by a save becomes the
    /// session's profile too. ShowProfileIconDeleteButton is raised by hand because it is not in
    /// this field's NotifyPropertyChangedFor list.
    /// </summary>
    partial void OnActiveFamilyRoleChanged(FamilyRole? value)
    {
        // Keep session copy in sync with edits or reloads
        _userSession.CurrentFamilyRole = value;
        OnPropertyChanged(nameof(ShowProfileIconDeleteButton));
        OnPropertyChanged(nameof(ShowFamilyProfileIconDeleteButton));
    }
    
    /// <summary>
    /// Profile open in the family editor; null means the editor is creating a new profile, which
    /// SaveFamilyProfile uses to choose between create and update.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsEditingMainProfile))]
    FamilyRole? currentFamilyRole;

    [ObservableProperty]
    string? activeEmail;

    /// <summary>
    /// Holds either the stored image URL or a local file path picked by EditActiveProfileIcon; an
    /// empty string stages the image for removal.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(HasNewActiveProfileIcon))]
    public string newActiveProfileIcon = string.Empty;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(HasNewFamilyProfileIcon))]
    public string newFamilyProfileIcon = string.Empty;

    /// <summary>
    /// True when the session's profile is Primary; set in Initialize and used to decide whether
    /// list entries are updated after PIN changes.
    /// </summary>
    [ObservableProperty]
    public bool isMainProfile;

    [ObservableProperty]
    bool kaiEnabled;

    /// <summary>
    /// Set from LoadProfilesAsync, the CollectionChanged handler and after a create; true at 10 or
    /// more profiles.
    /// </summary>
    [ObservableProperty]
    bool hasMaxProfiles;
    
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsActiveDisplayNameValid), nameof(DisplayNameBorderColor))]
    string newActiveProfileDisplayName = string.Empty;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsFamilyDisplayNameValid), nameof(DisplayNameFamilyBorderColor))]
    string newFamilyProfileDisplayName = string.Empty;

    /// <summary>
    /// Default for a new profile; ViewFamilyProfile overwrites it with the opened profile's group.
    /// </summary>
    [ObservableProperty]
    AgeGroupId selectedAgeGroupId = AgeGroupId.Adult;

    /// <summary>
    /// Changing either PIN field re-evaluates the validation text, the error flag and the border
    /// colour.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(PinValidationError), nameof(HasPinError), nameof(PinBorderColor))]
    string newProfilePin = string.Empty;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(PinValidationError), nameof(HasPinError), nameof(PinBorderColor))]
    string confirmProfilePin = string.Empty;

    /// <summary>
    /// Staged biography for the active profile; null or up to 250 characters is valid.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsProfileBioValid), nameof(BiographyProfileBorderColor))]
    string? activeProfileBiography;

    /// <summary>
    /// One field serves both icon pickers, so the content type sent on upload is the one from the
    /// most recent pick.
    /// </summary>
    string? profileIconFileType;

    /// <summary>
    /// Takes the Focus value as an int from the view. Entering either family profile tab first asks
    /// the ZendaviaPlus guard, and if access is refused PageFocus stays where it was; other tabs
    /// switch at once.
    /// </summary>
    [RelayCommand]
    async Task SetFocus(int focus)
    {
        var target = (Focus)focus;

        if (target is Focus.FamilyProfiles or Focus.FamilyProfileEdit)
        {
            if (!await _zendaviaPlusGuard.TryAccessAsync(PopupHost.Window(Identifier)))
                return;
        }

        PageFocus = target;
    }

    /// <summary>
    /// From the profile editor, back returns to the profile list within this page; from any other
    /// tab it falls through to the base navigation with the given route.
    /// </summary>
    protected override Task Back(string pages = "..")
    {
        if (PageFocus == Focus.FamilyProfileEdit)
        {
            PageFocus = Focus.FamilyProfiles;
            return Task.CompletedTask;
        }

        return base.Back(pages);
    }

    /// <summary>
    /// Shows a success or a generic error text in SuccessMessage depending on the boolean from
    /// UpdatePassword; the text stays until the next attempt replaces it.
    /// </summary>
    [RelayCommand]
    async Task ResetPassword()
    {
        if (await _accountService.UpdatePassword())
        {
            SuccessMessage = Strings.UserPages_AccountSettings_ResetEmailSent;
        }
        else
        {
            SuccessMessage = Strings.Common_Errors_SomethingWrong;
        }
    }

    [ObservableProperty]
    Language? selectedLanguage;
    /// <summary>
    /// Runs before the new value is stored. A change from null to a value counts as initial load
    /// and is skipped, and clearing to null is skipped too. Only a change between two languages
    /// applies it locally and sends its Id to the account service.
    /// </summary>
    partial void OnSelectedLanguageChanging(Language? oldValue, Language? newValue)
    {
        if (oldValue is null && newValue is not null)
        {
            // Init, not user actions
            return;
        }

        if (newValue is null)
        {
            return;
        }

        _languageService.SetLanguage(newValue);
        _accountService.UpdateLanguage(newValue.Id);
    }

    [ObservableProperty]
    bool isMuted;
    /// <summary>
    /// Every change of IsMuted, including the one in Initialize that copies the service's own
    /// value, is written to the sound service.
    /// </summary>
    partial void OnIsMutedChanged(bool value)
    {
        _soundEffects.IsMuted = value;
    }

    [RelayCommand]
    void ToDeletion()
    {
        // Opens the deletion flow in a separate shell window of type Deletion instead of
        // navigating within this page.
        ShellManagementService.OpenShell<AppShell>(-6L,
            ZendaviaWindowType.Deletion);
    }

    /// <summary>
    /// AddPin and EditPin share RequestSetPinAsync; whether the current PIN is asked for depends on
    /// the profile, not on which command ran.
    /// </summary>
    [RelayCommand]
    public async Task AddPin()
    {
        await RequestSetPinAsync();
    }

    [RelayCommand]
    public async Task EditPin()
    {
        await RequestSetPinAsync();
    }

    /// <summary>
    /// Sets a PIN on the session's own profile. The steps run in order: authorize an overwrite,
    /// show SetPinPopup for the new PIN, then call SetPin with the new PIN and, when one was asked
    /// for, the current one. Closing either popup without a value ends the flow silently. A
    /// non-primary active profile that already has a PIN first gets the RemovePinPopup to enter its
    /// current PIN.
    /// </summary>
    async Task RequestSetPinAsync()
    {
        if (ActiveFamilyRole is null) return;

        var (authorized, currentPin) = await TryGetCurrentPinForOverwriteAsync(ActiveFamilyRole.HasPin);
        if (!authorized) return;

        var popup = ActivatorUtilities.CreateInstance<SetPinPopup>(_serviceProvider);
        var result = await _popupPresenter.ShowSingleAsync<string>(popup, PopupHost.Window(Identifier), new PopupOptions { Shape = default! });

        if (result is not null && !string.IsNullOrEmpty(result.Result))
        {
            if (await _familyProfileService.SetPin(ActiveFamilyRole.ProfileId, result.Result, currentPin))
            {
                // On success only local flags change; nothing is reloaded from the service.
                ActiveFamilyRole.HasPin = true;
                await _toastService.ShowAsync(Strings.UserPages_AccountSettings_PinSetSuccess, 3000);
                
                // For the main profile, update the list entry as well to keep UI consistent
                if (IsMainProfile)
                {
                    // List entries are matched by ProfileId rather than by reference, and only
                    // when IsMainProfile is true.
                    foreach (var role in FamilyRoles)
                    {
                        if (role.ProfileId == ActiveFamilyRole.ProfileId)
                        {
                            role.HasPin = true;
                        }
                    }
                }
            }
            else
            {
                await _toastService.ShowAsync(Strings.UserPages_AccountSettings_PinSetFailure, 3000);
            }
        }
    }

    /// <summary>
    /// Removes the active profile's PIN using the value entered in RemovePinPopup, which is passed
    /// to RemovePin. Returns at once if there is no active profile or it has no PIN, and does
    /// nothing if the popup closes empty.
    /// </summary>
    [RelayCommand]
    public async Task RemovePinActiveProfile()
    {
        if (ActiveFamilyRole is null || !ActiveFamilyRole.HasPin) return;

        var popup = ActivatorUtilities.CreateInstance<RemovePinPopup>(_serviceProvider);
        var result = await _popupPresenter.ShowSingleAsync<string>(popup, PopupHost.Window(Identifier), new PopupOptions { Shape = default! });

        if (result is not null && !string.IsNullOrEmpty(result.Result))
        {
            if (await _familyProfileService.RemovePin(ActiveFamilyRole.ProfileId, result.Result))
            {
                ActiveFamilyRole.HasPin = false;
                await _toastService.ShowAsync(Strings.UserPages_AccountSettings_PinRemoved, 3000);
                
                // For the main profile, update the list entry as well
                if (IsMainProfile)
                {
                    foreach (var role in FamilyRoles)
                    {
                        if (role.ProfileId == ActiveFamilyRole.ProfileId)
                        {
                            role.HasPin = false;
                        }
                    }
                }
            }
            else
            {
                await _toastService.ShowAsync(Strings.UserPages_AccountSettings_PinRemovedFailure, 3000);
            }
        }
    }

    /// <summary>
    /// Overwriting an existing PIN requires the current one. Initial
    /// SetPin against a target that has no PIN yet never asks. Additional profiles
    /// with their own PIN still authenticate the new setter with the previous PIN.
    /// When active profile is main account, we can enforce direct assignment without pin.
    /// </summary>
    private async Task<(bool authorized, string? currentPin)> TryGetCurrentPinForOverwriteAsync(bool targetHasPin)
    {
        // The primary test looks at the session's active profile, not at the target, so a primary
        // session can overwrite any profile's PIN without entering it; a target without a PIN
        // needs nothing either. Otherwise RemovePinPopup collects the current PIN, and an empty or
        // cancelled result returns (false, null) so callers stop.
        bool isMain = ActiveFamilyRole?.IsPrimaryProfile ?? false;
        if (!targetHasPin || isMain) return (true, null);

        var popup = ActivatorUtilities.CreateInstance<RemovePinPopup>(_serviceProvider);
        var result = await _popupPresenter.ShowSingleAsync<string>(popup, PopupHost.Window(Identifier), new PopupOptions { Shape = default! });

        if (result is null || string.IsNullOrEmpty(result.Result))
            return (false, null);

        return (true, result.Result);
    }

    /// <summary>
    /// Shown only when the active profile has a stored image and no newly picked image is pending.
    /// </summary>
    public bool ShowProfileIconDeleteButton
    {
        get => ActiveFamilyRole?.HasProfileImage == true && !EditingActiveProfileIcon;
    }

    [ObservableProperty]
    bool editingActiveProfileIcon;
    /// <summary>
    /// Raised by hand because this flag has no NotifyPropertyChangedFor entry for
    /// ShowProfileIconDeleteButton.
    /// </summary>
    partial void OnEditingActiveProfileIconChanged(bool value)
    {
        OnPropertyChanged(nameof(ShowProfileIconDeleteButton));
    }

    /// <summary>
    /// Same rule for the profile open in the editor: a stored image on CurrentFamilyRole and no
    /// pending pick.
    /// </summary>
    public bool ShowFamilyProfileIconDeleteButton
    {
        get => CurrentFamilyRole?.HasProfileImage == true && !EditingFamilyProfileIcon;
    }

    [ObservableProperty]
    bool editingFamilyProfileIcon;
    partial void OnEditingFamilyProfileIconChanged(bool value)
    {
        OnPropertyChanged(nameof(ShowFamilyProfileIconDeleteButton));
    }

    /// <summary>
    /// Backing level for the volume slider, always kept between 0 and 1 by the setter and
    /// SetVolumeFromService.
    /// </summary>
    double _volume = 1.0;
    public double Volume
    {
        get => _volume;
        // Values are clamped first, so 1.4 becomes 1.0 and -0.2 becomes 0.0. A value that clamps
        // to the current level returns without notification, and the sound service is written only
        // when its own level differs.
        set
        {
            var clampedValue = Math.Clamp(value, 0.0, 1.0);
            if (_volume == clampedValue)
            {
                return;
            }

            _volume = clampedValue;
            OnPropertyChanged();

            if (_soundEffects.Volume != clampedValue)
            {
                _soundEffects.Volume = clampedValue;
            }
        }
    }

    [ObservableProperty]
    bool localeVisible;

    [RelayCommand]
    void SetSelectedSolrelioler(string selected)
    {
        SelectedSolrelioler = selected;
        ZendaviaPreferences.DefaultControllerType = selected;
    }

    /// <summary>
    /// The three values the view offers; SolreliolerSkinLayout maps each to an image name.
    /// </summary>
    [ObservableProperty]
    ObservableCollection<string> solreliolers = ["PS5", "XBOX", "SWITCH"];

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(SolreliolerSkinLayout))]
    string selectedSolrelioler = ZendaviaPreferences.DefaultControllerType;

    /// <summary>
    /// Any value outside the three known ones falls back to the same image as "XBOX".
    /// </summary>
    public string SolreliolerSkinLayout => SelectedSolrelioler switch
    {
        "XBOX"   => "solrelioler_layout_luna.png",
        "SWITCH" => "solrelioler_layout_fiona.png",
        "PS5"    => "solrelioler_layout_ixmelia.png",
        _        => "solrelioler_layout_luna.png",
    };

    [RelayCommand]
    void ToggleSolreliolerMuted()
    {
        // Goes through IsMuted so OnIsMutedChanged forwards the new state to the sound service.
        IsMuted = !IsMuted;
    }

    private void OnVolumeChanged(double value)
    {
        _soundEffects.Volume = value;
    }

    /// <summary>Sets the backing field without triggering a write-back to the audio service.</summary>
    void SetVolumeFromService(double value)
    {
        // Clamped the same way as the setter, but the service is not written and notification is
        // raised even if the level did not change.
        _volume = Math.Clamp(value, 0.0, 1.0);
        OnPropertyChanged(nameof(Volume));
    }

    [ObservableProperty]
    string? pageParams;

    /// <summary>
    /// The "focus" query parameter is parsed as an int and cast to Focus, so "7" opens the profile
    /// list; null or non-numeric text leaves PageFocus unchanged.
    /// </summary>
    partial void OnPageParamsChanged(string? value)
    {
        if (value is null)
            return;

        if (int.TryParse(value, out var result))
        {
            PageFocus = (Focus)result;
        }
    }

    /// <summary>
    /// The focus system's cancel action reuses BackCommand, so it follows the Back override: from
    /// the editor to the list, otherwise off the page.
    /// </summary>
    public ICommand CancelCommand => BackCommand;
    public object? CancelParameter => null;

    /// <summary>
    /// Null counts as valid; 250 characters pass and 251 fail.
    /// </summary>
    public bool IsProfileBioValid => ActiveProfileBiography is null || ActiveProfileBiography.Length <= 250;
    public Color BiographyProfileBorderColor => IsProfileBioValid ? Colors.Transparent : Colors.Red;

    [ObservableProperty]
    bool isProfileIconActionMenuVisible;

    [ObservableProperty]
    bool isFamilyProfileIconActionMenuVisible;

    /// <summary>
    /// The editor's PIN toggle; turning it off is handled in OnRequirePinChanged.
    /// </summary>
    [ObservableProperty]
    bool requirePin;

    /// <summary>
    /// Whether the profile opened in the editor had a PIN when the editor was filled; the toggle
    /// only removes a PIN when this is set.
    /// </summary>
    [ObservableProperty]
    bool initRequirePin;

    /// <summary>
    /// ProfileIds whose removal call is still awaiting the service; HashSet.Add returning false is
    /// what stops a second concurrent removal for the same profile.
    /// </summary>
    private readonly HashSet<Guid> _pinRemovalsInFlight = [];

    /// <summary>
    /// Removes the pin of the currently-edited profile and reconciles
    /// local state with the result. No-ops if the profile doesn't have a pin,
    /// or if a removal is already in flight for that profile.
    /// </summary>
    public async Task RequestPinRemovalAsync()
    {
        // The role is captured before awaiting, so later updates apply to the profile that was
        // asked about even if the editor switches profiles meanwhile.
        var role = CurrentFamilyRole;
        if (role is null || !role.HasPin || !_pinRemovalsInFlight.Add(role.ProfileId))
            return;

        bool removed;
        // Exceptions are logged and treated as a failed removal; the finally block frees the
        // profile id for a later attempt in every case.
        try { removed = await _familyProfileService.RemovePin(role.ProfileId, null); }
        catch (Exception ex) { Logger.LogError(ex, "Failed to remove profile pin"); removed = false; }
        finally { _pinRemovalsInFlight.Remove(role.ProfileId); }

        // Re-checked after the await because CurrentFamilyRole may have changed while the call was
        // running. On failure the toggle is set back on for that profile; OnRequirePinChanged acts
        // only on false, so that starts nothing.
        var isCurrentlyEdited = CurrentFamilyRole?.ProfileId == role.ProfileId;

        if (removed)
        {
            // Local objects are updated in place: the captured role, every list entry with the
            // same id, the editor's profile and, further down, the session's profile.
            role.HasPin = false;
            {
                foreach (var r in FamilyRoles.Where(r => r.ProfileId == role.ProfileId))
                    r.HasPin = false;
            }
            
            if (isCurrentlyEdited)
            {
                // RequirePin is cleared only when no new PIN has been typed. If it is already
                // false, as when the toggle started this removal, the assignment changes nothing;
                // otherwise OnRequirePinChanged empties the PIN fields and finds HasPin already
                // false, so no second removal starts.
                CurrentFamilyRole.HasPin = false;
                // Pin was successfully removed — lock the toggle (can't remove a pin that no longer exists)
                if (string.IsNullOrEmpty(NewProfilePin))
                    RequirePin = false;
            }

            await _toastService.ShowAsync(Strings.UserPages_AccountSettings_PinRemoved, 3000);

            // Re-flag the active (session) profile too in case it is the one being removed
            if (ActiveFamilyRole?.ProfileId == role.ProfileId)
                ActiveFamilyRole.HasPin = false;
        }
        else
        {
            // Removal failed — stays locked since it still has a pin
            if (isCurrentlyEdited)
                RequirePin = true;

            await _toastService.ShowAsync(Strings.UserPages_AccountSettings_PinRemovedFailure, 3000);
        }
    }

    /// <summary>
    /// Turning the toggle off always clears both PIN fields. Removal starts only if the profile
    /// opened with a PIN and still has one; it runs fire-and-forget, so this handler returns before
    /// the service answers and RequestPinRemovalAsync reports the outcome by toast.
    /// </summary>
    partial void OnRequirePinChanged(bool value)
    {
        if (!value)
        {
            NewProfilePin = string.Empty;
            ConfirmProfilePin = string.Empty;

            // Turning PIN off for a profile that still has one removes it.
            if (InitRequirePin && CurrentFamilyRole is not null && CurrentFamilyRole.HasPin)
            {
                RequestPinRemovalAsync().SafeFireAndForget();
            }
        }
    }

    /// <summary>
    /// Fills the editor from the chosen profile. CurrentFamilyRole is set before RequirePin, so
    /// when RequirePin becomes false, OnRequirePinChanged checks the newly opened profile, which
    /// then has no PIN, and starts no removal. Both PIN fields end empty whichever way the toggle
    /// goes.
    /// </summary>
    [RelayCommand]
    public void ViewFamilyProfile(FamilyRole role)
    {
        CurrentFamilyRole = role;
        NewFamilyProfileIcon = role.ProfileImageUrl ?? string.Empty;
        NewFamilyProfileDisplayName = role.FamilyName ?? string.Empty;
        SelectedAgeGroupId = role.AgeGroupId;
        NewProfilePin = string.Empty;
        RequirePin = role.HasPin;
        InitRequirePin = role.HasPin;
        ConfirmProfilePin = string.Empty;
        KaiEnabled = role.HasKaiAccess;
        PageFocus = Focus.FamilyProfileEdit;
    }

    /// <summary>
    /// At the profile limit only the popup shows. Otherwise the editor is reset for a new profile:
    /// CurrentFamilyRole becomes null first, so the following RequirePin = false cannot trigger a
    /// PIN removal, and KaiEnabled defaults to true.
    /// </summary>
    [RelayCommand]
    public async Task CreateFamilyProfile()
    {
        if (HasMaxProfiles)
        {
            await _popupPresenter.ShowSingleAsync(new MaximumProfilesReachedPopup(), PopupHost.Window(Identifier));
            return;
        }

        CurrentFamilyRole = null;
        NewFamilyProfileIcon = string.Empty;
        NewFamilyProfileDisplayName = string.Empty;
        SelectedAgeGroupId = AgeGroupId.Adult;
        RequirePin = false;
        InitRequirePin = false;
        NewProfilePin = string.Empty;
        ConfirmProfilePin = string.Empty;
        KaiEnabled = true;
        PageFocus = Focus.FamilyProfileEdit;
    }

    [RelayCommand]
    public void CancelFamilyProfile()
    {
        // Returns to the list without saving; staged fields keep their values until the next
        // ViewFamilyProfile or CreateFamilyProfile resets them.
        PageFocus = Focus.FamilyProfiles;
    }

    [RelayCommand]
    void SelectAgeGroup(AgeGroupId ageGroupId)
    {
        // Switching a new profile to Child turns KaiEnabled off; switching back to another group
        // does not turn it on again, and existing profiles keep their setting.
        SelectedAgeGroupId = ageGroupId;

        // When creating a new profile (CurrentFamilyRole == null) and switching via the UI
        // to the youngest age group, Kai access is disabled by default.
        if (CurrentFamilyRole is null && SelectedAgeGroupId == AgeGroupId.Child)
        {
            KaiEnabled = false;
        }
    }

    [RelayCommand]
    void ToggleProfileIconActionMenu()
    {
        IsProfileIconActionMenuVisible = !IsProfileIconActionMenuVisible;
    }

    [RelayCommand]
    void ToggleFamilyProfileIconActionMenu()
    {
        IsFamilyProfileIconActionMenuVisible = !IsFamilyProfileIconActionMenuVisible;
    }

    /// <summary>
    /// Only stages the picked file: its local path goes into NewActiveProfileIcon and
    /// EditingActiveProfileIcon is set, which hides the delete button. A cancelled pick returns
    /// null and leaves everything unchanged; exceptions from the picker are discarded.
    /// </summary>
    [RelayCommand]
    async Task EditActiveProfileIcon()
    {
        try
        {
            var file = await FilePicker.PickAsync(new PickOptions
            {
                PickerTitle = Strings.Common_Actions_PickIcon,
                FileTypes = FilePickerFileType.Images
            });

            if (file is null)
                return;

            NewActiveProfileIcon = file.FullPath;

            profileIconFileType = file.ContentType;
            EditingActiveProfileIcon = true;
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Same staging as for the active profile, feeding NewFamilyProfileIcon and
    /// EditingFamilyProfileIcon.
    /// </summary>
    [RelayCommand]
    async Task EditFamilyProfileIcon()
    {
        try
        {
            var file = await FilePicker.PickAsync(new PickOptions
            {
                PickerTitle = Strings.Common_Actions_PickIcon,
                FileTypes = FilePickerFileType.Images
            });

            if (file is null)
                return;

            NewFamilyProfileIcon = file.FullPath;

            profileIconFileType = file.ContentType;
            EditingFamilyProfileIcon = true;
        }
        catch (Exception)
        {
        }
    }

    [RelayCommand]
    async Task DeleteActiveProfileIcon()
    {
        // Staging-only: clear the local new icon; actual image replacement happens on Save.
        NewActiveProfileIcon = string.Empty;
        // Closes the icon menu after clearing; SaveActiveProfile reads the empty icon as a request
        // to remove a stored image.
        IsProfileIconActionMenuVisible = false;
    }

    [RelayCommand]
    async Task DeleteFamilyProfileIcon()
    {
        // Clears the staged family icon; SaveFamilyProfile reads the empty value as a request to
        // remove a stored image.
        NewFamilyProfileIcon = string.Empty;
        IsFamilyProfileIconActionMenuVisible = false;
    }

    /// <summary>
    /// Clears the pending-pick flag and puts back the stored URL, or an empty string when the
    /// profile has none; with no active profile nothing changes.
    /// </summary>
    [RelayCommand]
    void CancelProfileIconUpload()
    {
        if (ActiveFamilyRole is null)
            return;

        EditingActiveProfileIcon = false;

        // Restore original icon
        NewActiveProfileIcon = ActiveFamilyRole?.ProfileImageUrl ?? string.Empty;
    }

    [RelayCommand]
    void CancelFamilyProfileIconUpload()
    {
        if (CurrentFamilyRole is null)
            return;

        EditingFamilyProfileIcon = false;

        // Restore original icon
        NewFamilyProfileIcon = CurrentFamilyRole?.ProfileImageUrl ?? string.Empty;
    }

    /// <summary>
    /// Uploads only when a pick is pending and NewActiveProfileIcon names an existing local file,
    /// so a stored URL is never uploaded. The file is read whole into memory and sent with its name
    /// and the picked content type. The busy state is cleared in finally, also after the early
    /// failure return.
    /// </summary>
    [RelayCommand]
    async Task SaveActiveProfileImage()
    {
        try
        {
            SetIsBusy(true);

            if (ActiveFamilyRole is not null &&
                EditingActiveProfileIcon &&
                File.Exists(NewActiveProfileIcon))
            {
                var uploaded = await _familyProfileService.UploadProfileImage(
                    ActiveFamilyRole.ProfileId,
                    new FileUpload
                    {
                        Type = profileIconFileType,
                        File = File.ReadAllBytes(NewActiveProfileIcon),
                        FileName = Path.GetFileName(NewActiveProfileIcon),
                    }
                );

                if (!uploaded)
                {
                    await _toastService.ShowAsync(Strings.Toast_Profile_FailedProfileImage, 3000);
                    return;
                }

                // The local path is stored as ProfileImageUrl so the new image shows before any
                // reload.
                ActiveFamilyRole.ProfileImageUrl = NewActiveProfileIcon;

                await _toastService.ShowAsync(Strings.Toast_Profile_ProfileImageUpdated, 3000);

                EditingActiveProfileIcon = false;
                IsProfileIconActionMenuVisible = false;
            }
        }
        catch (Exception)
        {
        }
        finally
        {
            SetIsBusy(false);
        }
    }

    /// <summary>
    /// Returns true when there was nothing to upload or the upload succeeded, and false on a failed
    /// upload or any exception; SaveFamilyProfile uses this to stop after creating a profile whose
    /// image did not save.
    /// </summary>
    [RelayCommand]
    async Task<bool> SaveFamilyProfileImage()
    {
        try
        {
            SetIsBusy(true);

            if (CurrentFamilyRole is not null &&
                EditingFamilyProfileIcon &&
                File.Exists(NewFamilyProfileIcon))
            {
                // Upload the new profile image via API
                var uploaded = await _familyProfileService.UploadProfileImage(
                    CurrentFamilyRole.ProfileId,
                    new FileUpload
                    {
                        Type = profileIconFileType,
                        File = File.ReadAllBytes(NewFamilyProfileIcon),
                        FileName = Path.GetFileName(NewFamilyProfileIcon),
                    }
                );

                if (!uploaded)
                {
                    await _toastService.ShowAsync(Strings.Toast_Profile_FailedProfileImage, 3000);
                    return false;
                }

                // The local path becomes the image URL so the editor shows the new image before
                // profiles are reloaded.
                CurrentFamilyRole.ProfileImageUrl = NewFamilyProfileIcon;

                await _toastService.ShowAsync(Strings.Toast_Profile_ProfileImageUpdated, 3000);

                EditingFamilyProfileIcon = false;
                IsFamilyProfileIconActionMenuVisible = false;
                return true;
            }
            return true;
        }
        catch (Exception)
        {
            return false;
        }
        finally
        {
            SetIsBusy(false);
        }
    }

    /// <summary>
    /// Saves the General tab edits of the session's profile. An invalid name returns silently. Each
    /// field is compared with ActiveFamilyRole to find what changed, and unchanged fields go to
    /// UpdateProfile as null.
    /// </summary>
    [RelayCommand]
    async Task SaveActiveProfile()
    {
        if (ActiveFamilyRole is null)
            return;

        if (!IsActiveDisplayNameValid)
            return;

        try
        {
            SetIsBusy(true);

            // Check if there are any changes
            var displayNameChanged = ActiveFamilyRole.FamilyName != NewActiveProfileDisplayName;
            var profileImageChanged = NewActiveProfileIcon != ActiveFamilyRole.ProfileImageUrl;

            var bioChanged = ActiveProfileBiography != ActiveFamilyRole.Biography;

            // InitRequirePin also lets the save go on when no field changed.
            if (!displayNameChanged && !profileImageChanged && !bioChanged && !InitRequirePin)
            {
                await _toastService.ShowAsync(Strings.UserPages_AccountSettings_NoChangesSave, 3000);
                return;
            }

            // A new image is uploaded in its own call; on success SaveActiveProfileImage replaces
            // ActiveFamilyRole.ProfileImageUrl, so the removal test below sees a non-empty icon
            // and stays false.
            if (profileImageChanged && !string.IsNullOrEmpty(NewActiveProfileIcon))
            {
                // Upload the new active profile image via the generic upload service
                await SaveActiveProfileImage();
            }

            // Removal is requested only when the staged icon was cleared and a stored image
            // existed: stored "a.png" with an empty staged icon gives true, while both empty gives
            // false.
            bool removeProfilePicture = profileImageChanged && string.IsNullOrEmpty(NewActiveProfileIcon) &&
                                        !string.IsNullOrEmpty(ActiveFamilyRole.ProfileImageUrl);

            // When only the image changed, UpdateProfile is not called; the list entry with the
            // same id is replaced by ActiveFamilyRole so the list shows the uploaded image.
            if (!displayNameChanged && !bioChanged && !removeProfilePicture)
            {
                await _toastService.ShowAsync(Strings.Toast_Profile_NoOtherChanges, 3000);
                var idx = FamilyRoles.ToList().FindIndex(r => r.ProfileId == ActiveFamilyRole.ProfileId);
                if (idx >= 0)
                    FamilyRoles[idx] = ActiveFamilyRole;
                return;
            }

            string? displayNameStr = displayNameChanged ? NewActiveProfileDisplayName : null;
            string? bioStr = bioChanged ? ActiveProfileBiography : null;

            // If there are other updates like DisplayName or Bio, call UpdateProfile for the family profile.
            var profile = await _familyProfileService.UpdateProfile(
                ActiveFamilyRole.ProfileId,
                displayName: displayNameStr,
                biography: bioStr,
                removeProfileImage: removeProfilePicture
            );

            // A null result is reported as a failed save. On success the returned profile replaces
            // the list entry and ActiveFamilyRole, which also writes it into the session, and the
            // page returns to General.
            if (profile is not null)
            {
                await _toastService.ShowAsync(Strings.UserPages_AccountSettings_SavedProfile, 3000);

                // Update the profile in the list if present
                var index = FamilyRoles.ToList().FindIndex(r => r.ProfileId == ActiveFamilyRole.ProfileId);
                if (index >= 0)
                    FamilyRoles[index] = profile;

                ActiveFamilyRole = profile;
                PageFocus = Focus.General;
            }
            else
            {
                await _toastService.ShowAsync(Strings.UserPages_AccountSettings_SaveProfileFail, 3000);
            }
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Failed to update active family profile");
            await _toastService.ShowAsync(Strings.UserPages_AccountSettings_SaveProfileFail, 3000);
        }
        finally
        {
            SetIsBusy(false);
        }
    }

    /// <summary>
    /// Syncs the staging fields (NewActiveProfileDisplayName/Icon) to match the profile object,
    /// so subsequent saves correctly detect no changes.
    /// </summary>
    void SyncActiveProfileFields(FamilyRole profile)
    {
        // Only the name and icon are synced; the staged biography keeps its value.
        NewActiveProfileDisplayName = profile.FamilyName ?? string.Empty;
        NewActiveProfileIcon = profile.ProfileImageUrl ?? string.Empty;
    }

    /// <summary>
    /// Saves the family editor, creating a profile when CurrentFamilyRole is null and updating it
    /// otherwise. PIN rules come first: with the toggle on, a profile without a PIN needs one
    /// typed, and any typed PIN must pass PinValidationError, whose text becomes the toast. Toggle
    /// on with "1234" and "1243" shows the mismatch text and saves nothing.
    /// </summary>
    [RelayCommand]
    async Task SaveFamilyProfile()
    {
        if (!IsFamilyDisplayNameValid)
            return;

        string? pin = null;

        if (RequirePin is true && CurrentFamilyRole?.HasPin != true && string.IsNullOrWhiteSpace(NewProfilePin))
        {
            await _toastService.ShowAsync(Strings.Common_Validation_ValidPin, 3000);
            return;
        }

        if (RequirePin is true && (!string.IsNullOrEmpty(NewProfilePin) || !string.IsNullOrEmpty(ConfirmProfilePin)))
        {
            if (HasPinError)
            {
                await _toastService.ShowAsync(PinValidationError, 3000);
                return;
            }

            pin = NewProfilePin;
        }

        if (CurrentFamilyRole is null)
        {
            // Create path: the profile is created with name, age group, optional PIN and the Kai
            // control when enabled, then added to the list, which updates the session count and
            // HasMaxProfiles through CollectionChanged.
            var hasNewProfileIcon = !string.IsNullOrEmpty(NewFamilyProfileIcon);

            try
            {
                SetIsBusy(true);

                var controls = KaiEnabled
                    ? [ParentalControlAction.KaiAccess]
                    : Enumerable.Empty<ParentalControlAction>();

                var profile = await _familyProfileService.CreateProfile(NewFamilyProfileDisplayName, SelectedAgeGroupId, pin, controls);

                if (profile is not null)
                {
                    FamilyRoles.Add(profile);
                    // Pointing CurrentFamilyRole at the new profile lets SaveFamilyProfileImage
                    // upload to its id; if the upload fails the method returns before the created
                    // toast, and the profile stays created without its image.
                    CurrentFamilyRole = profile;

                    if (hasNewProfileIcon && await SaveFamilyProfileImage() is not true)
                        return;

                    await _toastService.ShowAsync(Strings.Toast_Profile_ProfileCreated, 3000);

                    // Enforce maximum after adding a new profile
                    if (FamilyRoles.Count >= 10) HasMaxProfiles = true;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Failed to create family profile");
                await _toastService.ShowAsync(Strings.Toast_Profile_FailedProfileCreate, 3000);
            }
            finally
            {
                SetIsBusy(false);
            }

            // PageFocus is not changed on this path, so the editor stays open on the new profile.
            return;
        }

        try
        {
            SetIsBusy(true);
            // Update path: each editable field is compared with the open profile; a PIN counts as
            // changed only when one passed validation above.
            var displayNameChanged = CurrentFamilyRole.FamilyName != NewFamilyProfileDisplayName;
            var profileImageChanged = NewFamilyProfileIcon != CurrentFamilyRole.ProfileImageUrl;
            var ageGroupChanged = SelectedAgeGroupId != CurrentFamilyRole.AgeGroupId;
            var pinChanged = pin is not null;
            var kaiChanged = KaiEnabled != CurrentFamilyRole.HasKaiAccess;

            if (!displayNameChanged && !ageGroupChanged && !pinChanged && !profileImageChanged && !kaiChanged && !InitRequirePin)
            {
                await _toastService.ShowAsync(Strings.Toast_Profile_NoChanges, 3000);
                return;
            }

            // Handle pin change first if new pin provided
            string? currentPin = null;
            // Authorization for a PIN overwrite is asked before any upload, so cancelling it
            // returns with the profile untouched.
            if (pinChanged && pin is not null)
            {
                var (authorized, currentPinValue) = await TryGetCurrentPinForOverwriteAsync(CurrentFamilyRole.HasPin);
                if (!authorized)
                {
                    await _toastService.ShowAsync(Strings.Toast_Profile_PINUpdateCancel, 3000);
                    return;
                }
                currentPin = currentPinValue;
            }

            // SaveFamilyProfileImage reports its own failure by toast; this path goes on to the
            // PIN step either way.
            if (profileImageChanged)
                await SaveFamilyProfileImage();

            if (pinChanged && pin is not null)
            {
                // A failed SetPin stops the save, so the field changes staged with it are not
                // sent.
                if (await _familyProfileService.SetPin(CurrentFamilyRole.ProfileId, pin, currentPin))
                {
                    await _toastService.ShowAsync(Strings.Toast_Profile_PINUpdated, 3000);
                    CurrentFamilyRole.HasPin = true;
                    if (ActiveFamilyRole?.ProfileId == CurrentFamilyRole.ProfileId)
                        ActiveFamilyRole.HasPin = true;
                }
                else
                {
                    await _toastService.ShowAsync(Strings.Toast_Profile_FailedPinSet, 3000);
                    return;
                }
            }

            var removeProfileImage = profileImageChanged && string.IsNullOrEmpty(NewFamilyProfileIcon) &&
                                     !string.IsNullOrEmpty(CurrentFamilyRole.ProfileImageUrl);

            // With nothing left for UpdateProfile, the image URL is copied to the session profile
            // when it is the same one, the list is reloaded and the editor closes.
            if (!displayNameChanged && !ageGroupChanged && !kaiChanged && !removeProfileImage)
            {
                await _toastService.ShowAsync(Strings.Toast_Profile_NoOtherChanges, 3000);
                // Sync to this profile
                if (CurrentFamilyRole.ProfileId == ActiveFamilyRole?.ProfileId)
                    ActiveFamilyRole.ProfileImageUrl = CurrentFamilyRole.ProfileImageUrl;

                // Reload profiles from server to ensure UI reflects current state
                await LoadProfilesAsync();

                PageFocus = Focus.FamilyProfiles;
                return;
            }

            // If there are other updates like DisplayName or AgeGroup, call UpdateProfile for the family profile.
            IEnumerable<ParentalControlAction>? bitMask = null;

            // bitMask stays null when Kai access is unchanged; otherwise it carries the full new
            // set, KaiAccess or empty.
            if (kaiChanged)
            {
                bitMask = KaiEnabled
                    ? [ParentalControlAction.KaiAccess]
                    : [];
            }

            var updated = await _familyProfileService.UpdateProfile(
                    CurrentFamilyRole.ProfileId,
                    displayName: displayNameChanged ? NewFamilyProfileDisplayName : null,
                    biography: null,
                    ageGroupId: ageGroupChanged ? SelectedAgeGroupId : null,
            removeProfileImage: removeProfileImage,
            parentalControlActions: bitMask
            );

            if (updated is not null)
            {
                // IndexOf matches by reference, finding the object the editor opened; the later
                // LoadProfilesAsync replaces the whole list anyway.
                var index2 = FamilyRoles.IndexOf(CurrentFamilyRole);
                if (index2 >= 0)
                    FamilyRoles[index2] = updated;

                // Keep ActiveFamilyRole reference in sync when this is also the session profile
                if (ActiveFamilyRole is not null && CurrentFamilyRole.ProfileId == ActiveFamilyRole.ProfileId)
                {
                    // Assigning ActiveFamilyRole also updates the session, and the General tab's
                    // staged name and icon are aligned so they do not read as pending changes.
                    ActiveFamilyRole = updated;
                    SyncActiveProfileFields(updated);
                }

                await _toastService.ShowAsync(Strings.UserPages_AccountSettings_SavedProfile, 3000);

                // Reload profiles from server to ensure UI reflects current state
                await LoadProfilesAsync();

                PageFocus = Focus.FamilyProfiles;
            }
            else
            {
                await _toastService.ShowAsync(Strings.UserPages_AccountSettings_SaveProfileFail, 3000);
            }
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Failed to update family profile");
            await _toastService.ShowAsync(Strings.UserPages_AccountSettings_SaveProfileFail, 3000);
        }
        finally
        {
            SetIsBusy(false);
        }
    }

    /// <summary>
    /// Deletes a profile from the list after confirmation; an id not in the list returns silently.
    /// Removing the entry raises CollectionChanged, which lowers the session count and can clear
    /// HasMaxProfiles.
    /// </summary>
    [RelayCommand]
    async Task DeleteFamilyProfile(Guid profileId)
    {
        var profile = FamilyRoles.FirstOrDefault(r => r.ProfileId == profileId);
        if (profile is null)
            return;

        var message = string.Format(Strings.Common_Popup_AreYouSureDeleteFmt, profile.FamilyName);
        var popup = new ActionConfirmationPopup(Strings.Common_Popup_ZendaviaPlus_DeleteProfile, message);
        var result = await _popupPresenter.ShowSingleAsync<bool>(popup, PopupHost.Window(Identifier));

        if (!result.Result)
            return;

        try
        {
            SetIsBusy(true);

            if (await _familyProfileService.DeleteProfile(profileId))
            {
                FamilyRoles.Remove(profile);
                await _toastService.ShowAsync(Strings.Toast_Profile_ProfileDeleted, 3000);
            }
            else
            {
                await _toastService.ShowAsync(Strings.Toast_Profile_ProfileDeleteFail, 3000);
            }
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Failed to delete family profile");
            await _toastService.ShowAsync(Strings.Toast_Profile_ProfileDeleteFail, 3000);
        }
        finally
        {
            SetIsBusy(false);
        }
    }

    /// <summary>
    /// The numeric values are what SetFocus and the "focus" query parameter pass in; there is no
    /// value 2.
    /// </summary>
    public enum Focus
    {
        General = 1,
        History = 3,
        Locale = 4,
        Integrations = 5,
        Solrelioler = 6,
        FamilyProfiles = 7,
        FamilyProfileEdit = 8,
    }
}
