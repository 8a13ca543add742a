/*
 * Tracked medium: required type, URL and medium type strings, plus a language id.
 */
namespace Zendavia.Shared.Dtos.v1.Organizations;


public class ZendaviaMediumDto : TrackedDtoBase
{
    public required string Type { get; set; }
    public required string Url { get; set; }
    public long LanguageId { get; set; }
    public required string MediumType { get; set; }
}
