/*
 * Collects a PIN of up to six digits for the profile named in the navigation query, then asks the
 * family profile service to select that profile with it. Digits arrive either through the commands
 * or through HandleKeyInput, which maps keyboard keys onto the same append, delete and submit
 * steps. On success the shell shows the startup splash and logs in. On failure an error message is
 * shown and the entered PIN is cleared. The splash is hidden when initialization finishes or
 * fails.
 */
using Zendavia.Mvvm;
using Zendavia.Resources.Strings;
using Zendavia.Services.Accounts;
using Zendavia.Services.StateManagement;
using Zendavia.Shared.Enums;
using Zendavia.StateManagement;
using Zendavia.ViewModels.Abstractions;

namespace Zendavia.ViewModels.Gamers;

[QueryProperty(nameof(ProfileId), "ProfileId")]
[QueryProperty(nameof(ProfileName), "ProfileName")]
public partial class ProfilePinViewModel : NavigationEnabledViewModelBase
{
    private const int MaxPinLength = 6;

    private readonly IFamilyProfileService _familyProfileService;
    private readonly IUserSession _userSession;

    [ObservableProperty] private Guid profileId;
    /// <summary>
    /// Each change to Pin also raises change notifications for PinDisplay and CanSubmit, so the
    /// masked dots and the submit state follow every edit.
    /// </summary>
    [NotifyPropertyChangedFor(nameof(PinDisplay), nameof(CanSubmit))]
    [ObservableProperty] private string pin = string.Empty;
    [ObservableProperty] private string profileName = string.Empty;
    [ObservableProperty] private string errorMessage = string.Empty;
    [ObservableProperty] private bool hasError;
    [ObservableProperty] private bool isLoading;

    public ProfilePinViewModel(
        ViewModelDeps deps,
        IFamilyProfileService familyProfileService,
        IShellManagementService shellManagementService,
        IUserSession userSession) : base(deps, shellManagementService)
    {
        _familyProfileService = familyProfileService;
        _userSession = userSession;
    }

    public override async Task InitializeAsync()
    {
        ShellManagementService.HideStartupSplash();
    }

    protected override void OnInitializationFailed(Exception ex)
    {
        ShellManagementService.HideStartupSplash();
        base.OnInitializationFailed(ex);
    }

    /// <summary>
    /// One bullet per digit, for example "123" shows three dots, so the view never binds the digits
    /// themselves.
    /// </summary>
    public string PinDisplay => new('●', Pin.Length);
    public bool CanSubmit => Pin.Length > 0;

    [RelayCommand]
    private void AppendDigit(string digit)
    {
        // Digits beyond the sixth are dropped silently, and any accepted edit clears the previous
        // error.
        if (Pin.Length >= MaxPinLength) return;
        HasError = false;
        Pin += digit;
    }

    [RelayCommand]
    private void DeleteDigit()
    {
        if (Pin.Length == 0) return;
        HasError = false;
        Pin = Pin[..^1];
    }

    [RelayCommand]
    private async Task SubmitPin()
    {
        if (Pin.Length == 0) return;
        IsLoading = true;
        SetIsBusy(true);
        HasError = false;
        try
        {
            var result = await _familyProfileService.SelectProfile(ProfileId, Pin);
            if (result.Success)
            {
                // A session role of None falls back to Gamer, so login always receives a concrete
                // role.
                var role = _userSession.CurrentRole == Role.None ? Role.Gamer : _userSession.CurrentRole;
                await ShellManagementService.ShowStartupSplashAsync();
                await ShellManagementService.LoginAsync(role);
            }
            else
            {
                ErrorMessage = result.IsUnauthorized
                    ? Strings.UserPages_ProfilePin_IncorrectPin
                    : Strings.Common_Errors_AnError;
                HasError = true;
                // After a failed attempt the PIN is cleared, so the user starts again from an
                // empty entry.
                Pin = string.Empty;
            }
        }
        finally
        {
            // The busy flags are reset here even if selection or login throws.
            IsLoading = false;
            SetIsBusy(false);
        }
    }

    public void HandleKeyInput(string key)
    {
        // Keys are ignored while a submission is in flight. Only a single character from '0' to
        // '9' counts as a digit.
        if (IsLoading) return;
        if (key.Length == 1 && key[0] >= '0' && key[0] <= '9') AppendDigit(key);
        else if (key == "Back" || key == "Delete") DeleteDigit();
        else if ((key == "Enter" || key == "Return") && CanSubmit) SubmitPin();
    }
}
