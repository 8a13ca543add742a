/*
 * Tracked form of CreateInformationDto, with the same text, type and language id.
 */
namespace Zendavia.Shared.Dtos.v1.Organizations;


public class InformationDto : TrackedDtoBase
{
    public required string Text { get; set; }
    public required string Type { get; set; }
    public long LanguageId { get; set; }

}
