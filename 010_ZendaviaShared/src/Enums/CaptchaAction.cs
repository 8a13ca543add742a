/*
 * Actions a captcha check is tied to, numbered 0 to 3 in declared order.
 */
namespace Zendavia.Shared.Enums;

public enum CaptchaAction
{
    Register
    , RequestAccountDeletion
    , RequestRegistration
    , VerifyRegistrationCode
}
