/*
 * Organization profile on DtoBase: required name, an optional description and two URLs, a
 * white-label flag and four optional branding strings.
 */
using Zendavia.Shared.Dtos.v1.Organizations;

namespace Zendavia.Shared.Dtos.v1.Organizations;

public class OrganizationDto : DtoBase
{
    public required string Name { get; set; }
    public string? Description { get; set; }

    public string? BusinessUrl { get; set; }
    public string? ApplicationUrl { get; set; }

    /// <summary>
    /// Pairs with the four branding fields below, which UpdateOrganizationWhiteLabelDto also sets.
    /// </summary>
    public bool WhiteLabeled { get; set; }

    public string? Logo { get; set; }
    public string? Background { get; set; }
    public string? Icon { get; set; }
    public string? TitleCard { get; set; }
}
