/*
 * Create body for a dated entry; both fields are required at construction.
 */
namespace Zendavia.Shared.Dtos.v1.Organizations;


public class CreateCriticalDateDto
{
    public required DateTime DateTimeUtc { get; set; }
    public required string Type { get; set; }
}
