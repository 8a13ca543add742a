/*
 * Loads the available languages on initialization and preselects the one whose Id matches the
 * current user's LanguageId. Any later selection is applied through the language service.
 */
using System.Collections.ObjectModel;
using Zendavia.Models;
using Zendavia.Mvvm;
using Zendavia.Services;
using Zendavia.ViewModels.Abstractions;

namespace Zendavia.ViewModels.Gamers;

public partial class SettingsViewModel : ViewModelBase
{
    private readonly ILanguageService _languageService;
    private readonly StateManagement.IUserSession _userSession;


    [ObservableProperty] 
    private ObservableCollection<Language> languages;

    [ObservableProperty] 
    private Language? selectedLanguage;


    public SettingsViewModel(ViewModelDeps deps, ILanguageService languageService, StateManagement.IUserSession userSession) : base(deps)
    {
        _languageService = languageService;
        _userSession = userSession;

        // The collection starts empty until InitializeAsync replaces it, so bindings see an empty
        // list rather than null.
        this.languages = [];
    }

    public override async Task InitializeAsync()
    {
        await _languageService.EnsureLoadedAsync();
        this.Languages = new(_languageService.Languages.Values);
        // If no language matches, or there is no current user, the selection stays null.
        this.SelectedLanguage = Languages.FirstOrDefault(language => language.Id == _userSession.CurrentUser?.LanguageId);
    }


    /// <summary>
    /// This also runs when InitializeAsync preselects a language, so the user's language is applied
    /// on load. A null selection is ignored.
    /// </summary>
    partial void OnSelectedLanguageChanged(Language? value)
    {
        if (value == null)
        {
            return;
        }

        _languageService.SetLanguage(value);
    }
}
