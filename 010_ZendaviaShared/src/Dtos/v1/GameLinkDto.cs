/*
 * Pairs a link type label with its URL; both must be set.
 */
namespace Zendavia.Shared.Dtos.v1;

public class GameLinkDto
{
    public required string Type { get; set; }
    
    public required string Url { get; set; }
}
