namespace Zendavia.Shared.Dtos.v1;

/// <summary>
/// Base of the DTOs that carry the record's numeric id.
/// </summary>
public class DtoBase
{
    public long Id { get; set; }
}
