/*
 * A mod category's name, slug, URL and icon URL.
 */
namespace Zendavia.Shared.Dtos.v1.Gamers.Mods;

public class GameModCategoryDto
{
    public string Name { get; set; }

    public string Slug { get; set; }

    public string Url { get; set; }

    public string IconUrl { get; set; }
}
