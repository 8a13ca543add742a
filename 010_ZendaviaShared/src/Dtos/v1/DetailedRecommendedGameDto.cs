namespace Zendavia.Shared.Dtos.v1;

/// <summary>
/// A game recommended from a game's detail page.
/// </summary>
public class DetailedRecommendedGameDto : DtoBase
{
    public string Name { get; set; } = string.Empty;

    public string? Cover { get; set; }
}
