namespace Zendavia.Shared.Dtos.v1;

/// <summary>
/// The details of an organization to create, with its contact person.
/// </summary>
public class CreateOrganizationDto
{
    public string Name { get; set; } = string.Empty;
    public string ContactFirstName { get; set; } = string.Empty;
    public string ContactLastName { get; set; } = string.Empty;
    public string ContactPhone { get; set; } = string.Empty;
    public string ContactEmail { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
    public string BusinessUrl { get; set; } = string.Empty;
}
