/*
 * Checks, sets and removes a profile opt-out for a given opt-out key.
 */
using Zendavia.Shared.Domain.Enums;
using System.Threading.Tasks;

namespace Zendavia.Services.Profiles;

public interface IProfileService
{
    Task<bool> IsOptedOutAsync(OptOutKey key);
    Task SetOptOutAsync(OptOutKey key);
    Task RemoveOptOutAsync(OptOutKey key);
}
