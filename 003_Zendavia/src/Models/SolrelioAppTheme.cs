using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;

namespace Zendavia.Models;

/// <summary>
///     Small reactive snapshot representing the resolved <see cref="SolrelioSkin" /> and its id.
/// </summary>
public partial class SolrelioAppTheme : ZendaviaPresentationObject
{
    [ObservableProperty] private long solrelioSkinId;
    /// <summary>
    /// Raises change notice for the skin and its id separately, so they can be set out of step.
    /// </summary>
    [ObservableProperty] private SolrelioSkin solrelio;
}
