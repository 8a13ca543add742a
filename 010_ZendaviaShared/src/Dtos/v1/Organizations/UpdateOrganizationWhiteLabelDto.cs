/*
 * White-label update body: required name, the flag, OrganizationDto's four branding strings, and
 * four nullable color strings.
 */
namespace Zendavia.Shared.Dtos.v1.Organizations;

public class UpdateOrganizationWhiteLabelDto
{
    public required string Name { get; set; }

    public bool WhiteLabeled { get; set; }

    public string? Logo { get; set; }
    public string? Background { get; set; }
    public string? Icon { get; set; }
    public string? TitleCard { get; set; }

    /// <summary>
    /// These four color fields have no counterpart in OrganizationDto.
    /// </summary>
    public string? PrimaryTextColor { get; set; }
    public string? SecondaryTextColor { get; set; }
    public string? PrimaryBackgroundColor { get; set; }
    public string? SecondaryBackgroundColor { get; set; }
}
