
/*
 * Lists the two account tiers a user can choose: standard or plus.
 */
namespace Zendavia.ViewModels;

public enum AccountTypeOption
{
    Standard,
    Plus
}
