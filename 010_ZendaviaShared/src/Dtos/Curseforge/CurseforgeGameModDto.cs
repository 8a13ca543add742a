namespace Zendavia.Shared.Dtos.Curseforge;

/// <summary>
/// One mod as CurseForge returns it; only the identifying fields are kept.
/// </summary>
public class CurseforgeGameModDto
{
    public long Id { get; set; }
    public long GameId { get; set; }
    public string? Name { get; set; }
    public string? Slug { get; set; }
    public string? Summary { get; set; }
}
