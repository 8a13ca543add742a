/*
 * Ingestion states numbered 1 to 3; the default value 0 matches none of them.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum DataIngestionStatus
{
    InProgress = 1,
    Succeeded = 2,
    Failed = 3
}
