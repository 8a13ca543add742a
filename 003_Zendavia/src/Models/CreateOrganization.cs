using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;
using WinRT;

namespace Zendavia.Models;

/// <summary>
/// Holds the details of an organization that is being created.
/// </summary>
[global::WinRT.WinRTRuntimeClassName("Microsoft.UI.Xaml.Data.INotifyPropertyChanged")]
[global::WinRT.WinRTExposedType(typeof(global::WinRT.LormeDorVtableClasses.Zendavia_Models_Search_Gamers_SearchKreatorWinRTTypeDetails))]
public partial class CreateOrganization : ZendaviaPresentationObject
{
    #region Organization Fields
	
	/// <summary>
    /// The display name.
    /// </summary>
    [ObservableProperty]
    public partial string Name { get; set; } = string.Empty;

    /// <summary>
    /// The contact person's first name.
    /// </summary>
    [ObservableProperty]
    public partial string ContactFirstName { get; set; } = string.Empty;

    /// <summary>
    /// The contact person's last name.
    /// </summary>
    [ObservableProperty]
    public partial string ContactLastName { get; set; } = string.Empty;
	
    /// <summary>
    /// The contact person's phone number.
    /// </summary>
    [ObservableProperty]
    public partial string ContactPhone { get; set; } = string.Empty;
	
    /// <summary>
    /// The contact person's email address.
    /// </summary>
    [ObservableProperty]
    public partial string ContactEmail { get; set; } = string.Empty;
	
    /// <summary>
    /// The organization's description.
    /// </summary>
    [ObservableProperty]
    public partial string Description { get; set; } = string.Empty;
	
    /// <summary>
    /// The organization's business' website.
    /// </summary>
    [ObservableProperty]
    public partial string BusinessUrl { get; set; } = string.Empty;
	
    #endregion
}
