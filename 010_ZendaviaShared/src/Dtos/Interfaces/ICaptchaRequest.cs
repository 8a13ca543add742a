/*
 * Lets a request carry an optional reCAPTCHA token and site key, both nullable.
 */
namespace Zendavia.Shared.Dtos.Interfaces;

public interface ICaptchaRequest
{
    string? RecaptchaToken { get; set; }
    string? RecaptchaSiteKey { get; set; }
}
