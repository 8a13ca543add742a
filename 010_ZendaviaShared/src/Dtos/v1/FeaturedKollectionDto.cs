namespace Zendavia.Shared.Dtos.v1;

/// <summary>
/// A collection shown on its own (featured or Zendavia Plus), with a lighter game shape than
/// KollectionDto.
/// </summary>
public class FeaturedKollectionDto : DtoBase
{
    public string Name { get; set; } = string.Empty;

    public List<FeaturedKollectionGameDto> Games { get; set; } = new();
}
