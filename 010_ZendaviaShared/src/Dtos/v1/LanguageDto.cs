/*
 * A language with its required name and code, plus the DtoBase members.
 */
namespace Zendavia.Shared.Dtos.v1;

public class LanguageDto: DtoBase
{
    public required string Name { get; set; }

    public required string Code { get; set; }   
}
