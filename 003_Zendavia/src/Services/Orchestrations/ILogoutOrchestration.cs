/*
 * Logs out, taking as input the reason the session ended.
 */
using Zendavia.Enums.Users;
using System.Threading.Tasks;

namespace Zendavia.Services.Orchestrations;

public interface ILogoutOrchestration
{
    Task LogoutAsync(SessionEndReason reason);
}
