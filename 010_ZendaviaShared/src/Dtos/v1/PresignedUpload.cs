/*
 * Holds the registration-code verification request, and a video upload that adds a required
 * resolution to PresignedUrlUpload.
 */
using Zendavia.Shared.Enums;
using System.ComponentModel.DataAnnotations;

namespace Zendavia.Shared.Dtos.v1;

public class VerifyRegistrationCodeDto : Dtos.Interfaces.ICaptchaRequest {
    [Required]
    public required Guid RequestId { get; set; }
    [Required, EmailAddress]
    public required string Email { get; set; }
    /// <summary>
    /// Accepts exactly six digits, so "042317" passes but "42317" and "04231a" fail. Keeping it a
    /// string preserves the leading zero.
    /// </summary>
    [Required, RegularExpression("^[0-9]{6}$")]
    public required string Code { get; set; }

    public string RecaptchaToken { get; set; } = string.Empty;
    public string RecaptchaSiteKey { get; set; } = string.Empty;
}
public class VideoUpload : PresignedUrlUpload {
    [Required]
    public VideoResolution Resolution { get; set; }
}
