/*
 * Creates a game session for one entitlement id.
 */
using Zendavia.Models.Accounts;
using Zendavia.Shared.Dtos.v1.Accounts.Inventories;

namespace Zendavia.Services.Accounts;

public interface IGameSessionService
{
   Task<GameSession> CreateGameSession(long entitlementId);
}
