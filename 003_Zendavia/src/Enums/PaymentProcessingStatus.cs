/*
 * Payment states New, Processing, Completed, Failed and Canceled, serialized to JSON as name
 * strings.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum PaymentProcessingStatus
{
    New,
    Processing,
    Completed,
    Failed,
    Canceled
}
