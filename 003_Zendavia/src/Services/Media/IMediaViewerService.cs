/*
 * Shows a set of game media with an optional selected item, which may be null.
 */
using Zendavia.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendavia.Services.Media;

public interface IMediaViewerService
{
    Task ShowAsync(IEnumerable<GameMedium> media, GameMedium? selected);
}
