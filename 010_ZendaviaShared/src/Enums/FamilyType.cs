using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

/// <summary>
/// Represents the family settings and permissions relationship between the user 
/// and their family based on their current age.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum FamilyType
{
    /// <summary>
    /// Adult is the default value of 0 and is serialized by name.
    /// </summary>
    Adult,
    Teen,
    Kid
}
