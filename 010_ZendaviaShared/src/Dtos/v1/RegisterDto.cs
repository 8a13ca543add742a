/*
 * Registration input. Validation covers a well-formed email, a password checked by the
 * ZendaviaPassword attribute and a display name of 3 to 20 characters. The request also carries a
 * country, a captcha token and a request ID with its hash.
 */
using System.ComponentModel.DataAnnotations;
using Zendavia.Shared.Attributes.Validation;
using Zendavia.Shared.Dtos.Interfaces;
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1;

public class RegisterDto : ICaptchaRequest
{
    [Required]
    [EmailAddress(ErrorMessage = "Must be a valid email address")]
    public required string Email { get; set; }
    
    [Required]
    [ZendaviaPassword]
    public required string Password { get; set; }
    
    [Required]
    [MinLength(3)]
    [MaxLength(20)]
    public required string DisplayName { get; set; }
    
    /// <summary>
    /// CountryId is a long, so [Required] always passes here, including for 0.
    /// </summary>
    [Required]
    public long CountryId { get; set; }
    
    [Required]
    public required string RecaptchaToken { get; set; }
    [Required]
    public required Guid RequestId { get; set; }
    [Required]
    public required string RequestHash { get; set; }
    /// <summary>
    /// The only member that is not required; it defaults to an empty string.
    /// </summary>
    public string RecaptchaSiteKey { get; set; } = string.Empty;
}
