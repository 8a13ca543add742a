/*
 * Amount update on DtoBase, with CreateAmountDto's fields.
 */
namespace Zendavia.Shared.Dtos.v1.Organizations;


public class UpdateAmountDto : DtoBase
{
    public int Value { get; set; }
    public required string Type { get; set; }
}
