/*
 * Game search result with ids, a required name and an optional icon.
 */
namespace Zendavia.Shared.Dtos.v1.Gamers.Searches;

public class GamerSearchGameDto
{
    public long Id { get; set; }
    public long OrganizationId { get; set; }
    public required string Name { get; set; }
    public string? Icon { get; set; }
}
