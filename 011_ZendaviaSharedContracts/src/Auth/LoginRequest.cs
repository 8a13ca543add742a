using System.Text;
using Zendavia.Shared.BuildingBlocks.Logging;

namespace Zendavia.Shared.Contracts.Auth;


/// <summary>
/// Request data for authenticating a user with email and password.
/// </summary>
/// <param name="Email">The email address of the user attempting to authenticate.</param>
/// <param name="Password">The password associated with the account for authentication.</param>
/// <param name="RememberMe">Indicates whether the user session should persist beyond the current browser session (e.g., using persistent authentication cookies). Defaults to <c>false</c>.</param>
[RedactFromLogs]
public sealed record LoginRequest(string Email, string Password, [property: LogSafe] bool RememberMe = false)
{
    /// <summary>
    /// Replaces the compiler-generated member printing used by ToString, so the email and password
    /// never reach logs or debugger output through string interpolation.
    /// </summary>
    private bool PrintMembers(StringBuilder builder)
    {
        builder.Append("Email = [redacted], ");
        builder.Append("Password = [redacted], ");
        // Only RememberMe is printed as a value, matching its LogSafe attribute.
        builder.Append($"{nameof(RememberMe)} = {RememberMe}");
        return true;
    }
}
