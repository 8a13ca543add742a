/*
 * Login credentials: validation requires a well-formed email and a password. RememberMe stays on
 * unless it is set to false.
 */
using System.ComponentModel.DataAnnotations;

namespace Zendavia.Shared.Dtos.v1;

public class LoginDto
{
    [Required]
    [EmailAddress(ErrorMessage = "Must be a valid email address")]
    public required string Email { get; set; }

    [Required]
    public required string Password { get; set; }

    public bool RememberMe { get; set; } = true;
    
}
