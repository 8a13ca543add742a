using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;
using WinRT;

namespace Zendavia.Models;

[global::WinRT.WinRTRuntimeClassName("Microsoft.UI.Xaml.Data.INotifyPropertyChanged")]
[global::WinRT.WinRTExposedType(typeof(global::WinRT.LormeDorVtableClasses.Zendavia_Models_Search_Gamers_SearchKreatorWinRTTypeDetails))]
public partial class DetailedRecommendedGame : ZendaviaPresentationObject
{
    /// <summary>
    /// The game's globally unique identifier.
    /// </summary>
    [ObservableProperty]
    public partial long Id { get; set; }

    /// <summary>
    /// The game's name.
    /// </summary>
    [ObservableProperty]
    public partial string Name { get; set; } = string.Empty;
	
    /// <summary>
    /// The game's cover image.
    /// </summary>
    [ObservableProperty]
    public partial string? Cover { get; set; }
	
    /// <summary>
    /// The game's publisher's globally unique identifier.
    /// </summary>
    [ObservableProperty]
    public partial long PublisherId { get; set; }
}
