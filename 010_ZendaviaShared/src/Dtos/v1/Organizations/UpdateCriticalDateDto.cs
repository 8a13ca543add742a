/*
 * Dated entry update on DtoBase, with CreateCriticalDateDto's fields.
 */
namespace Zendavia.Shared.Dtos.v1.Organizations;


public class UpdateCriticalDateDto : DtoBase
{
    public required DateTime DateTimeUtc { get; set; }
    public required string Type { get; set; }
}
