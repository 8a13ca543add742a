/*
 * Webhook method kinds Create, Update and Delete, written to JSON by name.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum IgdbWebhookMethod
{
    Create,
    Update,
    Delete
}
