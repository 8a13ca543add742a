/*
 * Theme update body that, unlike OrganizationAppThemeDto, does not derive from DtoBase. It repeats
 * the theme type and all fourteen slots of the create body.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1.Organizations;

public class UpdateOrganizationAppThemeDto
{
    public AppThemeType AppThemeType { get; set; }

    /// <summary>
    /// Every slot is nullable, so a request may leave any of them unset.
    /// </summary>
    public string? Primary { get; set; }
    public string? PrimaryVariant { get; set; }
    public string? Secondary { get; set; }
    public string? SecondaryVariant { get; set; }
    public string? Background { get; set; }
    public string? Surface { get; set; }
    public string? Foundation { get; set; }
    public string? Error { get; set; }
    public string? OnPrimary { get; set; }
    public string? OnSecondary { get; set; }
    public string? OnBackground { get; set; }
    public string? OnSurface { get; set; }
    public string? OnFoundation { get; set; }
    public string? OnError { get; set; }
}
