/*
 * An achievement on a profile, with a required name and description and an optional icon.
 */
namespace Zendavia.Shared.Dtos.v1.Accounts.Profiles;

public class ProfileGameAchievementDto : DtoBase
{
    public required string Name { get; set; }
    public required string Description { get; set; }
    public string? Icon { get; set; }
}
