/*
 * Exposes a NewGamesFound event that carries no event-specific data.
 */
using System;

namespace Zendavia.Services.Accounts.Launchers;

public interface IReportsNewGames
{
    event EventHandler NewGamesFound;
}
