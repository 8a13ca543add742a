/*
 * A publisher with a required name, plus the DtoBase members.
 */
namespace Zendavia.Shared.Dtos.v1;

public class PublisherDto: DtoBase
{
    public required string Name { get; set; }
}
