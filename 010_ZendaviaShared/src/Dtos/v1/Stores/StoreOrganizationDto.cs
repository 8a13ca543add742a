/*
 * Public profile of an organization: id, required name, optional description, business and
 * application URLs, logo, icon, title card and background images, plus its app themes.
 */
using Zendavia.Shared.Dtos.v1.Organizations;

namespace Zendavia.Shared.Dtos.v1.Stores;

public class StoreOrganizationDto {
    public long Id { get; set; }
    public required string Name { get; set; }
    public string? Description { get; set; }
    public string? BusinessUrl { get; set; }
    public string? ApplicationUrl { get; set; }
    public string? Logo { get; set; }
    public string? Icon { get; set; }
    public string? TitleCard { get; set; }
    public string? Background { get; set; }
    /// <summary>
    /// Defaults to an empty list, so readers get an empty list rather than null when no themes are
    /// set.
    /// </summary>
    public List<OrganizationAppThemeDto> OrganizationAppThemes { get; set; } = [];
}
