/*
 * Bindable member record linking to an organization by id, with the organization's name kept as an
 * observable string.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;

namespace Zendavia.Models;

public partial class OrganizationMember : ZendaviaPresentationObject
{
    [ObservableProperty]
    long id;
    [ObservableProperty]
    long organizationId;
    [ObservableProperty]
    private string organizationName = string.Empty;
}
