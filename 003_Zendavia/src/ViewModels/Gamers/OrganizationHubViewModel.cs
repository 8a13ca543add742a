/*
 * Loads the organizations from the organization service when the view model initializes. It wraps
 * each one in a StoreOrganizationCardViewModel that shares the same dependencies, service and
 * Identifier, and exposes the cards as an observable collection for binding.
 */
using System.CodeDom.Compiler;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using AsyncAwaitBestPractices;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Models;
using Zendavia.Models.Stores;
using Zendavia.Mvvm;
using Zendavia.Services.Accounts;
using Zendavia.Services.StateManagement;
using Zendavia.ViewModels.Abstractions;
using Microsoft.Extensions.Logging;

namespace Zendavia.ViewModels.Gamers;

public partial class OrganizationHubViewModel(
    ViewModelDeps deps,
    IOrganizationService organizationService) : ViewModelBase(deps)
{
    private readonly IOrganizationService organizationService = organizationService;

    /// <summary>
    /// The filter starts with a page size of 12.
    /// </summary>
    [ObservableProperty]
    public partial PaginationFilter PaginationFilter { [MemberNotNull(nameof(PaginationFilter))] set; get; } = new()
    {
        PageSize = 12
    };

    [ObservableProperty]
    public partial ObservableCollection<StoreOrganizationCardViewModel> StoreOrganizations { [MemberNotNull(nameof(StoreOrganizations))] set; get; } = [];

    public override async Task InitializeAsync()
    {
        try
        {
            // The whole collection is replaced rather than filled in place, so the property change
            // notification rebinds the list. If the call throws, the exception is caught and
            // StoreOrganizations keeps its previous contents.
            StoreOrganizations = [.. (await organizationService.GetOrganizations())
                .Select(org => new StoreOrganizationCardViewModel(Deps, org, organizationService, Identifier))];
        }
        catch (Exception)
        {
        }
    }
}
