/*
 * Loads the country list on demand and exposes it as a read-only list.
 */
using Zendavia.Models;

namespace Zendavia.Services;

public interface ICountryService
{
    Task EnsureLoadedAsync();

    IReadOnlyList<Country> Countries { get; }
}
