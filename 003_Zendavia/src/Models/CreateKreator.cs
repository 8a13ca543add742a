using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;

namespace Zendavia.Models;

/// <summary>
///     Information used when creating a new kreator.
/// </summary>
public partial class CreateKreator : ZendaviaPresentationObject
{
    /// <summary>
    /// Organisation data and its role data are both needed to create a kreator.
    /// </summary>
    [ObservableProperty] private CreateOrganization createOrganization;

    [ObservableProperty] private CreateOrganizationRole createOrganizationRole;
}
