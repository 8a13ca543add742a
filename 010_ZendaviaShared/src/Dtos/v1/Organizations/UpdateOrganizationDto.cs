/*
 * Update body limited to the description and business URL.
 */
namespace Zendavia.Shared.Dtos.v1.Organizations;


public class UpdateOrganizationDto
{
    public string? Description { get; set; }

    public string? BusinessUrl { get; set; }
}
