/*
 * Loads languages keyed by id, resolves one language by id, and applies a language's culture or
 * sets it as current.
 */
using Zendavia.Models;
using System.Collections.ObjectModel;

namespace Zendavia.Services;

public interface ILanguageService
{
    Task EnsureLoadedAsync();

    ReadOnlyDictionary<long, Language> Languages { get; }

    Task<Language> TryResolveLanguageAsync(long languageId);

    void ApplyCulture(Language language);
    void SetLanguage(Language language);
}
