/*
 * Holds one app theme: its AppThemeType and fourteen string values. Primary and secondary each
 * come with a variant, and background, surface, foundation and error stand alone. Six matching On
 * properties cover primary, secondary, background, surface, foundation and error, with none for
 * the variants. Nullable checks are off, so any of them may be null without warnings.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1;
#nullable disable

public class SolrelioAppThemeDto : DtoBase
{
    public AppThemeType AppThemeType { get; set; }
    
    public string Primary { get; set; }
    
    public string PrimaryVariant { get; set; }
    
    public string Secondary { get; set; }
    
    public string SecondaryVariant { get; set; }
    
    public string Background { get; set; }
    
    public string Surface { get; set; }
    
    public string Foundation { get; set; }
    
    public string Error { get; set; }

    public string OnPrimary { get; set; }
    
    public string OnSecondary { get; set; }
    
    public string OnBackground { get; set; }
    
    public string OnSurface { get; set; }
    
    public string OnFoundation { get; set; }
    
    public string OnError { get; set; }
}
