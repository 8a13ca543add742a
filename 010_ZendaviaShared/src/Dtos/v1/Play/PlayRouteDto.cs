/*
 * Init-only route. Kind, Provider and Label default to empty strings, while URL, external id and
 * both containment values may be null.
 */
namespace Zendavia.Shared.Dtos.v1.Play;

public sealed class PlayRouteDto
{
    public string Kind { get; init; } = "";
    public string Provider { get; init; } = "";
    public string Label { get; init; } = "";
    public string? Url { get; init; }
    public string? ExternalId { get; init; }
    public bool RequiresEntitlement { get; init; }
    public string? Containment { get; init; }
    public string? IpadContainment { get; init; }
}
