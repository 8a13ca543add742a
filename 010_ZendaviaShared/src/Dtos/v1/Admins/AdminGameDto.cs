/*
 * Admin view of a game with its name, two image strings and four related collections. Name must be
 * set in the initializer. Every collection starts as an empty list, so callers can add to one
 * without checking for null first.
 */
namespace Zendavia.Shared.Dtos.v1.Admins;

public class AdminGameDto : TrackedDtoBase
{
    public required string Name { get; set; }
    public string Cover { get; set; }
    public string BackgroundTitleCard { get; set; }
    public List<AdminExternalGameSourceDto> ExternalGameSources { get; set; } = new List<AdminExternalGameSourceDto>();
    public List<AdminExternalProviderGameSourceDto> ExternalProviderGameSources { get; set; } = new List<AdminExternalProviderGameSourceDto>();
    public List<DeveloperDto> Developers { get; set; } = new List<DeveloperDto>();
    public List<PublisherDto> Publishers { get; set; } = new List<PublisherDto>();
}
