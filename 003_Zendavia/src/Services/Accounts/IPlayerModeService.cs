/*
 * Returns the list of gaming player modes, taking no arguments.
 */
using Zendavia.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendavia.Services.Accounts;

public interface IPlayerModeService
{
    Task<List<GamingPlayerMode>> Get();
}
