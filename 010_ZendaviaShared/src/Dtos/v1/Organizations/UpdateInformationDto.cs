/*
 * Text entry update on DtoBase, with the same fields as CreateInformationDto.
 */
namespace Zendavia.Shared.Dtos.v1.Organizations;


public class UpdateInformationDto : DtoBase
{
    public required string Text { get; set; }
    public required string Type { get; set; }
    public long LanguageId { get; set; }

}
