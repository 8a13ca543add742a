namespace Zendavia.Shared.Dtos.v1.Admins;

/// <summary>
/// Like AdminExternalGameSourceDto, plus availability and free-to-play flags for that provider.
/// </summary>
public class AdminExternalProviderGameSourceDto : TrackedDtoBase
{
    public long ProductSourceId { get; set; }
    public required string ExternalId { get; set; }
    
    /// <summary>
    /// Is the game available on this provider?
    /// </summary>
    public bool Available { get; set; }
    public bool FreeToPlay { get; set; }
}
