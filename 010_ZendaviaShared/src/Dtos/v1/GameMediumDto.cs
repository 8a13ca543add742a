/*
 * Describes one media item; MediumType defaults to "Image" when not set.
 */
namespace Zendavia.Shared.Dtos.v1;

public class GameMediumDto
{
    public string? Medium { get; set; }
    
    public string? VideoThumbnail { get; set; }
    
    public string MediumType { get; set; } = "Image";
}
