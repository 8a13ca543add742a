/*
 * Localized entity with its own id, a language id and a read-only language name.
 */
namespace Zendavia.Models.Abstractions;

public interface ILocalization
{
    long Id { get; set; }
    long LanguageId { get; set; }
    string LanguageName { get; }
}
