/*
 * Loads gaming genres and exposes them read-only, keyed by long id.
 */
using Zendavia.Models;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Zendavia.Services;

public interface IGamingGenreService
{
    Task EnsureLoadedAsync();

    ReadOnlyDictionary<long, GamingGenre> Genres { get; }
}
