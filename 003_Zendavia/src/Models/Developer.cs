using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;
using WinRT;

namespace Zendavia.Models;

[global::WinRT.WinRTRuntimeClassName("Microsoft.UI.Xaml.Data.INotifyPropertyChanged")]
[global::WinRT.WinRTExposedType(typeof(global::WinRT.LormeDorVtableClasses.Zendavia_Models_Search_Gamers_SearchKreatorWinRTTypeDetails))]
public partial class Developer : ZendaviaPresentationObject
{
	/// <summary>
    /// The game developer's internal identifier.
    /// </summary>
    [ObservableProperty]
    public partial long Id { get; set; }

    /// <summary>
    /// The developer's official name.
    /// </summary>
    [ObservableProperty]
    public partial string Name { get; set; } = string.Empty;
}
