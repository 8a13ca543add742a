/*
 * Batch lookup of play routes. The request lists product ids, and the reply holds PlayabilityDto
 * items that pair a ProductId with its routes.
 */
namespace Zendavia.Shared.Dtos.v1.Play;

public sealed class PlayabilityBatchRequestDto {
    public List<long> ProductIds { get; init; } = [];
}

public sealed class PlayabilityBatchDto {
    public List<PlayabilityDto> Items { get; init; } = [];
}

public sealed class PlayabilityDto {
    public long ProductId { get; init; }
    public List<PlayRouteDto> Routes { get; init; } = [];
}
