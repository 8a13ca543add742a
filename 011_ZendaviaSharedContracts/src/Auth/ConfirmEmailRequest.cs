/*
 * Holds a registration id and confirmation code; its own PrintMembers keeps the code out of
 * ToString text.
 */
using System.Text;
using Zendavia.Shared.BuildingBlocks.Logging;

namespace Zendavia.Shared.Contracts.Auth;

/// <summary>
/// Request to confirm email verification.
/// </summary>
[RedactFromLogs]
public sealed record ConfirmEmailRequest(
    [property: LogSafe]
    Guid RegistrationId,
    string ConfirmationCode)
{
    private bool PrintMembers(StringBuilder builder)
    {
        builder.Append($"{nameof(RegistrationId)} = {RegistrationId}, ");
        // The last member gets no trailing separator.
        builder.Append("ConfirmationCode = [redacted]");
        return true;
    }
}
