/*
 * Create body for a text entry tagged by type and language id.
 */
namespace Zendavia.Shared.Dtos.v1.Organizations;


public class CreateInformationDto
{
    public required string Text { get; set; }
    public required string Type { get; set; }
    public long LanguageId { get; set; }
}
