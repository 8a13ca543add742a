/*
 * Carries the data for the registration step that sets a password. It replaces the record's text
 * form so that ToString shows the password and reCAPTCHA token as [redacted] and prints every
 * other value as given.
 */
using System.Text;
using Zendavia.Shared.BuildingBlocks.Logging;

namespace Zendavia.Shared.Contracts.Auth;

/// <summary>
/// Request to complete registration by setting password.
/// </summary>
[RedactFromLogs]
public sealed record CompleteRegistrationRequest(
    [property: LogSafe]
    Guid RegistrationId,
    [property: LogSafe]
    Guid ConfirmationId,
    string Password,
    [property: LogSafe]
    string DisplayName,
    string RecaptchaToken,
    [property: LogSafe]
    string RecaptchaSiteKey)
{
    /// <summary>
    /// Returning true tells ToString that members were written, so it adds a space before the
    /// closing brace.
    /// </summary>
    private bool PrintMembers(StringBuilder builder)
    {
        builder.Append($"{nameof(RegistrationId)} = {RegistrationId}, ");
        builder.Append($"{nameof(ConfirmationId)} = {ConfirmationId}, ");
        builder.Append("Password = [redacted], ");
        builder.Append($"{nameof(DisplayName)} = {DisplayName}, ");
        builder.Append("RecaptchaToken = [redacted], ");
        builder.Append($"{nameof(RecaptchaSiteKey)} = {RecaptchaSiteKey}");
        return true;
    }
}
