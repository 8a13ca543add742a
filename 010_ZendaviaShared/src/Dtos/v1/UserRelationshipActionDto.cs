/*
 * Names one relationship action; [Required] always passes because this property is an enum.
 */
using System.ComponentModel.DataAnnotations;
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1;

public class UserRelationshipActionDto
{
    [Required]
    public UserRelationshipActionType ActionType { get; set; }
}
