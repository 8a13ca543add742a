using System.Text;
using Zendavia.Shared.BuildingBlocks.Logging;
using Zendavia.Shared.Domain.Enums.EntityIds;

namespace Zendavia.Shared.Contracts.Auth;


/// <summary>
/// Request data for initiating the registration process for a new user account.
/// </summary>
/// <param name="Email">The email address of the user initiating the registration.</param>
/// <param name="BirthDate">The date of birth of the user, used for account validation.</param>
/// <param name="CountryId">The ID of the country associated with the user's registration.</param>
/// <param name="AgreesToTerms">Indicates whether the user has agreed to the terms and conditions during registration.</param>
/// <param name="RecaptchaToken">Token returned by Google reCAPTCHA. Must be resolved by the client immediately before submitting the request.</param>
/// <param name="RecaptchaSiteKey">Public site key the client used to obtain the reCAPTCHA token. Echoed for verification, e.g. when the UI supports multiple keys per surface (web, app, different countries).</param>
[RedactFromLogs]
public sealed record StartRegistrationRequest(
    string    Email,
    DateOnly  BirthDate,
    [property: LogSafe] CountryId CountryId,
    [property: LogSafe] bool      AgreesToTerms,
    string    RecaptchaToken,
    [property: LogSafe] string    RecaptchaSiteKey
)
{
    /// <summary>
    /// Overrides the record's generated member list so ToString redacts personal data while still
    /// showing the LogSafe fields; a new property added to the record stays hidden until it is
    /// appended here.
    /// </summary>
    private bool PrintMembers(StringBuilder builder)
    {
        builder.Append("Email = [redacted], ");
        // The birth date counts as personal data and is redacted like the email, even though it is
        // not a secret.
        builder.Append("BirthDate = [redacted], ");
        builder.Append($"{nameof(CountryId)} = {CountryId}, ");
        builder.Append($"{nameof(AgreesToTerms)} = {AgreesToTerms}, ");
        // The token is redacted, while the public site key beside it is printed because it is
        // marked LogSafe.
        builder.Append("RecaptchaToken = [redacted], ");
        builder.Append($"{nameof(RecaptchaSiteKey)} = {RecaptchaSiteKey}");
        // Returning true tells the generated ToString that members were written, so it encloses
        // them in braces after the type name.
        return true;
    }
}
