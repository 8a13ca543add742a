/*
 * Returns the user to profile selection through one argument-free asynchronous call.
 */
using System.Threading.Tasks;

namespace Zendavia.Services.Orchestrations;

public interface IProfileReselectOrchestration
{
    Task ReturnToProfileSelectionAsync();
}
