/*
 * Reports whether an event Kollection is active, with optional name, description and update time.
 */
namespace Zendavia.Shared.Dtos.v1.Public;

public class PublicEventKollectionStatusDto {
    public bool Active { get; set; }
    public string? Name { get; set; }
    public string? Description { get; set; }
    public DateTime? UpdatedDate { get; set; }
}
