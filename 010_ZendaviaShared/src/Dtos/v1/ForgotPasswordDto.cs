namespace Zendavia.Shared.Dtos.v1;

/// <summary>
/// Asks for a password reset mail to the given address.
/// </summary>
public class ForgotPasswordDto
{
    public required string Email { get; set; }
}
