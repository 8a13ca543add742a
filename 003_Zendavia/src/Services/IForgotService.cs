/*
 * Requests a password reset for an email address and returns a bool result.
 */
namespace Zendavia.Services;

public interface IForgotService
{
    Task<bool> ForgotPassword(string email);
}
