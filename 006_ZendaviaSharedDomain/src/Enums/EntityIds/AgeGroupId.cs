/*
 * Age group ids 10, 20 and 30, written to JSON by name; 0 matches none.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Domain.Enums.EntityIds;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum AgeGroupId
{
    Child = 10,
    Teen = 20,
    Adult = 30
}
