/*
 * Input for a new Solrelio skin with a name, description, start and end dates, and app themes. The
 * AppThemes list starts empty.
 */
namespace Zendavia.Shared.Dtos.v1.Admins;

public class CreateSolrelioSkinDto
{
    public required string Name { get; set; }
    public required string Description { get; set; }
    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
    public List<SolrelioAppThemeDto> AppThemes { get; set; } = new List<SolrelioAppThemeDto>();
}
