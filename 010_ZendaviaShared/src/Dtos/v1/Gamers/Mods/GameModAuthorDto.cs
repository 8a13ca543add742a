/*
 * A mod author's name and two URL strings, one of them for the avatar.
 */
namespace Zendavia.Shared.Dtos.v1.Gamers.Mods;

public class GameModAuthorDto
{
    public string Name { get; set; }

    public string Url { get; set; }

    public string AvatarUrl { get; set; }
}
