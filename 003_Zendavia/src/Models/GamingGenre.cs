using System.CodeDom.Compiler;
using System.Text.Json.Serialization;
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;

namespace Zendavia.Models;

/// <summary>
/// Describes a gaming genre (key features like FPS, RPG, or things like socialization e.g. Online Co-Op or Multiplayer)
/// </summary>
public partial class GamingGenre : ZendaviaPresentationObject
{
    /// <summary>
    /// Identifier of the genre, read together with Name and Power when serialized.
    /// </summary>
    [ObservableProperty]
    public partial long Id { get; set; }

    [ObservableProperty]
    public partial string Name { get; set; } = string.Empty;
    
    /// <summary>
    /// Describes the relative power a gaming genre has across games (based on statistics and genre relavance score)
    /// </summary>
    [ObservableProperty]
    public partial int Power { get; set; }


    /// <summary>
    /// UI use only
    /// </summary>
    [ObservableProperty]
    [property: JsonIgnore]
    public partial bool FilterActive { get; set; }
}
