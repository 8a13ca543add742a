namespace Zendavia.Shared.Dtos.v1.Accounts.Profiles;

/// <summary>
/// The profiles whose game counts are asked for.
/// </summary>
public class ProfileGamesCountsRequestDto
{
    public List<Guid> ProfileIds { get; set; } = [];
}
