/*
 * Search request whose text validation caps at 512 characters, with two flags choosing the result
 * kinds.
 */
using System.ComponentModel.DataAnnotations;

namespace Zendavia.Shared.Dtos.v1.Gamers.Searches;

public class GamerSearchDto
{
    [MaxLength(512)]
    public required string SearchString { get; set; }
    public bool GamesSelected { get; set; }
    public bool KreatorsSelected { get; set; }
}
