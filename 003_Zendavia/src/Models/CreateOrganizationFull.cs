using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;
using Zendavia.Shared.Enums;
using WinRT;

namespace Zendavia.Models;

[global::WinRT.WinRTRuntimeClassName("Microsoft.UI.Xaml.Data.INotifyPropertyChanged")]
[global::WinRT.WinRTExposedType(typeof(global::WinRT.LormeDorVtableClasses.Zendavia_Models_Search_Gamers_SearchKreatorWinRTTypeDetails))]
public partial class CreateOrganizationFull : ZendaviaPresentationObject
{
    /// <summary>
    /// The role chosen for the organization.
    /// </summary>
    [ObservableProperty] public partial Role Role { get; set; }
	
    /// <summary>
    /// The details of the organization.
    /// </summary>
    [ObservableProperty] public partial CreateOrganization? CreateOrganization { get; set; }
	
    /// <summary>
    /// The management contact person associated with the organization.
    /// </summary>
    [ObservableProperty] public partial CreateOrganizationRole? CreateOrganizationRole { get; set; }
}
