/*
 * Ownership state of a game: favorite and hidden flags, last launch time and per-source details
 * that start empty.
 */
namespace Zendavia.Shared.Dtos.v1.Accounts;

public class GameOwnershipDto
{
    public bool Favorite { get; set; }
    public bool Hidden { get; set; }
    public DateTime? LastLaunchedDate { get; set; }
    public List<GameOwnershipSourceDto> Sources { get; set; } = new();
}
