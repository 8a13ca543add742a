/*
 * Numeric language ids; English, with id 1, is the only one defined.
 */
namespace Zendavia.Shared.Constants;

public static class LanguageIds
{
    public const long English = 1L;
}
