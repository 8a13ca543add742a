/*
 * Substitutes a fallback for a null or empty string, but keeps whitespace.
 */
namespace Zendavia.Shared.BuildingBlocks.Extensions;

public static class StringExtensions
{
    public static string WhenNullOrEmpty(this string str, string fallback) => string.IsNullOrEmpty(str) ? fallback : str;
}
