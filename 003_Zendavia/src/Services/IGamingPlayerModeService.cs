/*
 * Fetches all gaming player modes; the Task carries no result value.
 */
using System.Threading.Tasks;

namespace Zendavia.Services;

public interface IGamingPlayerModeService
{
    Task GetAll();
}
