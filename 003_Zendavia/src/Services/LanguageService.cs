using Zendavia.ApiClients;
using Zendavia.Models;
using Zendavia.Services.Abstractions;
using Zendavia.Utilities;
using LormeDor.Core.Services;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Threading.Tasks;

namespace Zendavia.Services;

/// <summary>
/// Holds the languages the API offers, fetched on the first <see cref="EnsureLoadedAsync"/> call,
/// and switches the app's culture to one of them.
/// </summary>
public class LanguageService : ZendaviaServiceBase, ILanguageService
{
    private readonly Dictionary<long, Language> _languages = new();
    private readonly IPublicApiClient _publicApiClient;
    private readonly IZendaviaPreferences _preferences;

    /// <summary>
    /// Wraps the live dictionary, so later loads show through this view.
    /// </summary>
    public ReadOnlyDictionary<long, Language> Languages => new ReadOnlyDictionary<long, Language>(_languages);

    private Lazy<Task> _loadTask;

    public LanguageService(
        ILogger<LanguageService> logger,
        IPublicApiClient publicApiClient,
        IZendaviaPreferences preferences)
        : base(logger)
    {
        _publicApiClient = publicApiClient;
        _preferences = preferences;
        // Shared single load; a thrown fetch resets the Lazy so the next call retries.
        _loadTask = new Lazy<Task>(FetchAllAsync);
    }

    public Task EnsureLoadedAsync() => _loadTask.Value;

    private async Task FetchAllAsync()
    {
        try
        {
            var response = await _publicApiClient.GetLanguages();
            if (!response.IsSuccessful || response.Content == null)
            {
                // A failed fetch is retried by the next call.
                _loadTask = new Lazy<Task>(FetchAllAsync);
                return;
            }

            foreach (var language in response.Content)
                _languages[language.Id] = language;
        }
        catch
        {
            _loadTask = new Lazy<Task>(FetchAllAsync);
            throw;
        }
    }

    /// <summary>
    /// Null when the id matches no language the API offers.
    /// </summary>
    public async Task<Language?> TryResolveLanguageAsync(long languageId)
    {
        if (!_languages.ContainsKey(languageId))
            await EnsureLoadedAsync();

        return _languages.GetValueOrDefault(languageId);
    }

    /// <summary>
    /// Switches formatting and string lookups to the language's code; a code .NET does not know
    /// leaves the culture as it was.
    /// </summary>
    public void ApplyCulture(Language language)
    {
        CultureInfo culture;
        try
        {
            culture = CultureInfo.GetCultureInfo(language.Code);
        }
        catch (CultureNotFoundException)
        {
            _logger.LogWarning("Unknown culture code {Code} for language {LanguageId}", language.Code, language.Id);
            return;
        }

        AppCulture.Set(culture);
        CultureInfo.CurrentCulture = culture;
        CultureInfo.CurrentUICulture = culture;
        CultureInfo.DefaultThreadCurrentCulture = culture;
        CultureInfo.DefaultThreadCurrentUICulture = culture;
    }

    /// <summary>
    /// The user's choice: kept in the preferences for the next start, then applied. The account
    /// is updated by the caller.
    /// </summary>
    public void SetLanguage(Language language)
    {
        _preferences.SavedLanguageId = language.Id;
        _preferences.SavedLanguageCode = language.Code;
        ApplyCulture(language);
    }
}
