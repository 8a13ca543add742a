/*
 * Like the creation stages, but ManualSteps sits at 500, which puts Completed at 600.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum AccountDeletionStatus
{
    Requested = 100,
    EmailConfirmed = 200,
    Cancelled = 300,
    Expired = 400,
    ManualSteps = 500,
    Completed = 600,
}
