/*
 * Asks for a tag action of the given enum type on one product id; ActionType is marked [Required].
 */
using System.ComponentModel.DataAnnotations;
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1.Accounts;

public class ProductUserTagActionDto
{
    public long ProductId { get; set; }
    [Required] public ProductUserTagActionType ActionType { get; set; }
}
