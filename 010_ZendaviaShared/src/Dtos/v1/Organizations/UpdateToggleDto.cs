/*
 * Toggle update on DtoBase, with CreateToggleDto's flag and type.
 */
namespace Zendavia.Shared.Dtos.v1.Organizations;


public class UpdateToggleDto : DtoBase
{
    public bool IsChecked { get; set; }
    public required string Type { get; set; }
}
