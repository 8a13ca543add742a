/*
 * Backs a registration form that loads a country list, checks the typed password against six rules
 * as it changes, and sends the email, password, display name and chosen country id to the account
 * service. InitializeAsync must run first, because Register returns early while Country is null.
 * Register also returns without a message while any password rule fails. Leaving the page never
 * uses route navigation: Back closes every window except the main one, both after a successful
 * registration and when called directly.
 */
using System.Collections.ObjectModel;
using Zendavia.Services;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Mvvm;
using Zendavia.Resources.Strings;
using Zendavia.Models;
using Zendavia.Services.StateManagement;
using Zendavia.ViewModels.Abstractions;
using Microsoft.Maui.ApplicationModel;

namespace Zendavia.ViewModels;

public partial class RegisterViewModel : NavigationEnabledViewModelBase
{
    readonly IAccountService _accountService;
    readonly ICountryService _countryService;
    
    [ObservableProperty]
    private Country? country;

    [ObservableProperty]
    private ObservableCollection<Country> countries = new();
    [ObservableProperty]
    private string email = "";

    [ObservableProperty] 
    private string placeholderEmail = Strings.Common_Profile_Email.ToUpper();

    [ObservableProperty]
    private string password = "";

    [ObservableProperty]
    private string placeholderPassword = Strings.DeveloperPages_Settings_Password.ToUpper();
    
    
    [ObservableProperty]
    private string displayName = "";

    [ObservableProperty]
    private string errorMessage = "";

    [ObservableProperty]
    private bool passVisible = true;
    
    [ObservableProperty] 
    private bool requirementsVisible;
    
    [ObservableProperty] 
    private bool isBusy;

    [ObservableProperty] 
    private bool confirmAge;
    
    [ObservableProperty] 
    private bool acceptTerms;
    
    /// <summary>
    /// Both checkbox flags raise a change notice for AllChecked, since a computed property has no
    /// setter of its own. Age starts checked and terms unchecked, so AllChecked starts false.
    /// </summary>
    [ObservableProperty, NotifyPropertyChangedFor(nameof(AllChecked))]
    private bool ageCheckBoxChecked = true;
    
    [ObservableProperty, NotifyPropertyChangedFor(nameof(AllChecked))]
    private bool termsCheckBoxChecked;

    public RegisterViewModel(ViewModelDeps deps, 
                             IAccountService accountService, 
                             ICountryService countryService,
                             IShellManagementService shellManagementService) : base(deps, shellManagementService)
    {
        _accountService = accountService;
        _countryService = countryService;
    }

    public override async Task InitializeAsync()
    {
        // The load is awaited before the service's list is read. The list is then copied into a
        // new collection, so the bound Countries changes in one notice. Country becomes the first
        // entry, or null if the list is empty, which keeps Register from doing anything.
        await _countryService.EnsureLoadedAsync();

        Countries = new(_countryService.Countries);
        Country = Countries.FirstOrDefault();
    }

    public bool AllChecked => AgeCheckBoxChecked && TermsCheckBoxChecked;
    
    /// <summary>
    /// All six rule flags start false, so ValidationPassed stays false until a password has been
    /// typed.
    /// </summary>
    [ObservableProperty, NotifyPropertyChangedFor(nameof(ValidationPassed))]
    private bool numberValidation;
    
    [ObservableProperty, NotifyPropertyChangedFor(nameof(ValidationPassed))]
    private bool characterValidation;
    
    [ObservableProperty, NotifyPropertyChangedFor(nameof(ValidationPassed))]
    private bool maxCharacterValidation;
    
    [ObservableProperty, NotifyPropertyChangedFor(nameof(ValidationPassed))]
    private bool lowerCaseValidation;
    
    [ObservableProperty, NotifyPropertyChangedFor(nameof(ValidationPassed))]
    private bool upperCaseValidation;
    
    [ObservableProperty, NotifyPropertyChangedFor(nameof(ValidationPassed))]
    private bool specialValidation;

    public bool ValidationPassed => CharacterValidation && MaxCharacterValidation && NumberValidation &&
        LowerCaseValidation && UpperCaseValidation && SpecialValidation;

    /// <summary>
    /// This runs after each change to Password. For example, "Abcdef1!" has a lower and an upper
    /// letter, eight characters (within 8 to 20), a digit, and '!', which is neither a letter nor a
    /// digit, so all six flags become true. A space also counts as a special character.
    /// </summary>
    partial void OnPasswordChanged(string value)
    {
        LowerCaseValidation = value.Any(char.IsLower);
        UpperCaseValidation = value.Any(char.IsUpper);
        CharacterValidation = value.Length >= 8;
        MaxCharacterValidation = value.Length <= 20;
        NumberValidation = value.Any(char.IsNumber);
        SpecialValidation = value.Any(c => !char.IsLetterOrDigit(c));

        OnPropertyChanged(nameof(ValidationPassed));
    }

    [RelayCommand]
    public async Task Register()
    {
        if (Country is null)
            return;
        
        if (!ValidationPassed)
            return;

        // Only the password and the country are checked before this call; email and display name
        // go to the service as typed.
        var registerResult = await _accountService.Register(Email, Password, DisplayName, Country.Id);
        
        if (registerResult.Success)
        {
            await Back("..");
        }
        else
        {
            // On failure the page stays open and shows the server's detail text. On success it
            // goes back, which closes the registration window.
            ErrorMessage = registerResult.Error.ErrorDetail;
        }
    }
    
    /// <summary>
    /// The form is the only page of the registration window, so going back (after a registration
    /// too) closes that window, as the embedded registration does, and leaves the login page.
    /// </summary>
    protected override Task Back(string pages = "..")
    {
        // The pages argument is not used. Closing all non-main windows is what leaves the user on
        // the login page.
        ShellManagementService.CloseAllExceptMain();
        return Task.CompletedTask;
    }

    [RelayCommand]
    private void TogglePasswordVisibility()
    {
        PassVisible = !PassVisible;
    }

    [RelayCommand]
    private async Task LaunchBrowser(string url)
    {
        // Opens the URL given as the command parameter in the platform's browser.
        await Browser.OpenAsync(url);
    }

    [RelayCommand]
    public void RequirementsOn()
    {
        // Shows the password requirement list; RequirementsOff below hides it again.
        RequirementsVisible = true;
    }

    [RelayCommand]
    public void RequirementsOff()
    {
        RequirementsVisible = false;
    }
}
