/*
 * Parental control actions; KaiAccess (1) is the single member.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Domain.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum ParentalControlAction
{
    KaiAccess = 1
}
