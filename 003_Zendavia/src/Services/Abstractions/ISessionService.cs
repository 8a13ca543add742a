/*
 * Resets session state for logout or a profile switch, and can end or cancel the switch.
 */
namespace Zendavia.Services.Abstractions;

public interface ISessionService
{
    Task ResetForLogout();
    Task ResetForProfileSwitch();
    void EndProfileSwitch();
    Task CancelProfileSwitch();
}
