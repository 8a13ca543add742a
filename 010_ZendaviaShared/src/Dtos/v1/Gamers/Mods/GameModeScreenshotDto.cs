/*
 * A mod screenshot with a title, a description and two URLs, one of them a thumbnail.
 */
namespace Zendavia.Shared.Dtos.v1.Gamers.Mods;

public class GameModeScreenshotDto
{
    public string Title { get; set; }

    public string Description { get; set; }

    public string ThumbnailUrl { get; set; }

    public string Url { get; set; }
}
