/*
 * Converts ProfileFilterCriteria to and from JSON text; Read returns null instead of throwing when
 * the text is malformed.
 */
using System.Text.Json;

namespace Zendavia.Shared.Contracts.Profiles;

public static class SavedFilterCriteriaJson
{
    /// <summary>
    /// Default options keep property names as declared and match them case-sensitively when
    /// reading.
    /// </summary>
    private static readonly JsonSerializerOptions _options = JsonSerializerOptions.Default;

    public static string Write(ProfileFilterCriteria criteria) =>
        JsonSerializer.Serialize(criteria, _options);

    public static ProfileFilterCriteria? Read(string json)
    {
        try
        {
            return JsonSerializer.Deserialize<ProfileFilterCriteria>(json, _options);
        }
        catch (JsonException)
        {
            // The JSON literal null also yields null.
            return null;
        }
    }
}
