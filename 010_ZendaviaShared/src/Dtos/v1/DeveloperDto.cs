namespace Zendavia.Shared.Dtos.v1;

/// <summary>
/// Developer identified by name.
/// </summary>
public class DeveloperDto : DtoBase
{
    public required string Name { get; set; }
}
