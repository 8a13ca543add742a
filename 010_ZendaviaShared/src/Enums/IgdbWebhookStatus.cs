/*
 * Webhook handling states; Received is member 0, so a default value reads as Received.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum IgdbWebhookStatus
{
    Received,
    Processed,
    Failed
}
