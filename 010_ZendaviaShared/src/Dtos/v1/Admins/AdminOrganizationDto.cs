/*
 * Admin view of an organization: a name that must be set, a white-label flag and four image
 * strings.
 */
namespace Zendavia.Shared.Dtos.v1.Admins;

public class AdminOrganizationDto : DtoBase
{
    public required string Name { get; set; }

    public bool WhiteLabeled { get; set; }

    public string Logo { get; set; }
    public string Icon { get; set; }
    public string TitleCard { get; set; }
    public string Background { get; set; }
}
