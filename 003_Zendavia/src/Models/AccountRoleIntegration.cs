/*
 * Bindable model that links an account role, by AccountRoleId, to an identifier held in an
 * external integration named by IntegrationType.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;

namespace Zendavia.Models;

/// <summary>
///     Represents a AccountRoleIntegration entity.
/// </summary>
public partial class AccountRoleIntegration : ZendaviaPresentationObject
{
    [ObservableProperty] private long accountRoleId;

    [ObservableProperty] private string integrationType = string.Empty;

    [ObservableProperty] private string externalId;

    public AccountRoleIntegration()
    {
    }
}
