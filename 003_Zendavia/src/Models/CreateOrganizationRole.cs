using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;
using WinRT;

namespace Zendavia.Models;

[global::WinRT.WinRTRuntimeClassName("Microsoft.UI.Xaml.Data.INotifyPropertyChanged")]
[global::WinRT.WinRTExposedType(typeof(global::WinRT.LormeDorVtableClasses.Zendavia_Models_Search_Gamers_SearchKreatorWinRTTypeDetails))]
public partial class CreateOrganizationRole : ZendaviaPresentationObject
{
    /// <summary>
    /// The contact's display name.
    /// </summary>
    [ObservableProperty]
    public partial string DisplayName { get; set; } = string.Empty;

    /// <summary>
    /// The contact's first name.
    /// </summary>
    [ObservableProperty]
    public partial string FirstName { get; set; } = string.Empty;

    /// <summary>
    /// The contact's last name.
    /// </summary>
    [ObservableProperty]
    public partial string LastName { get; set; } = string.Empty;

    /// <summary>
    /// The contact's phone number.
    /// </summary>
    [ObservableProperty]
    public partial string Phone { get; set; } = string.Empty;

    /// <summary>
    /// The contact's email.
    /// </summary>
    [ObservableProperty]
    public partial string Email { get; set; } = string.Empty;
}
