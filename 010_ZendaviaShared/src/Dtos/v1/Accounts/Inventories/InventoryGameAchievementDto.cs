/*
 * An achievement held in an account inventory for one game, with a required name and description,
 * two optional icon paths, a secret flag, progress counts and completion details.
 */
using EntitlementDto = Zendavia.Shared.Dtos.v1.Accounts.EntitlementDto;

namespace Zendavia.Shared.Dtos.v1.Accounts.Inventories;

public class InventoryGameAchievementDto : DtoBase
{
    public long                     GameId               { get; set; }
    public required string          Name                 { get; set; }
    public required string          Description          { get; set; }
    public          string?         Icon                 { get; set; }
    public          string?         MissingIcon          { get; set; }
    public          bool            Secret               { get; set; }
    public          int             Amount               { get; set; }
    /// <summary>
    /// CurrentAmount sits beside Amount as progress, and nothing in this type keeps it within
    /// Amount or ties it to Completed.
    /// </summary>
    public          int             CurrentAmount        { get; set; }
    public          bool            Completed            { get; set; }
    public          DateTime?       CompletedDate        { get; set; }
    public          DateTime        OriginalReleaseDateUtc { get; set; }
}
