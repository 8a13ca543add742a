/*
 * Holds a player mode's id and name as change-notifying properties set together by the
 * constructor.
 */
using System.CodeDom.Compiler;
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;

namespace Zendavia.Models;

/// <summary>
/// Describes a gaming player mode
/// </summary>
public partial class GamingPlayerMode : ZendaviaPresentationObject
{
    /// <summary>
    /// Runs after property initializers, so the passed name, even null, overrides the empty
    /// default.
    /// </summary>
    public GamingPlayerMode(long id, string name)
    {
        Id = id;
        Name = name;
    }

    [ObservableProperty]
    public partial long Id { get; set; }

    [ObservableProperty]
    public partial string Name { get; set; } = string.Empty;
}
