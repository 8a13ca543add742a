/*
 * Search results split into game and Kreator arrays. Neither array has an initializer, so each
 * stays null until set.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1.Gamers.Searches;

public class GamerSearchResultDto
{
    public GamerSearchGameDto[] Games { get; set; }
    public SearchKreatorDto[] Kreators { get; set; }
};

/// <summary>
/// One Kreator hit: id, display name, icon and fallback color index.
/// </summary>
public class SearchKreatorDto
{
    public long Id { get; set; }

    public string DisplayName { get; set; }

    public string Icon { get; set; }

    public long FallbackColorIndex { get; set; }
}
