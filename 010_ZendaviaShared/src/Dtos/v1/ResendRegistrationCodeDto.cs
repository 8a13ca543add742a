/*
 * Requests a registration code again. The email is required and validated, while the captcha token
 * and site key default to empty strings.
 */
using System.ComponentModel.DataAnnotations;
using Zendavia.Shared.Dtos.Interfaces;

namespace Zendavia.Shared.Dtos.v1;

public class ResendRegistrationCodeDto : ICaptchaRequest
{
    [Required]
    [EmailAddress]
    public required string Email { get; set; }
    
    public string RecaptchaToken { get; set; } = string.Empty;
    public string RecaptchaSiteKey { get; set; } = string.Empty;
}
