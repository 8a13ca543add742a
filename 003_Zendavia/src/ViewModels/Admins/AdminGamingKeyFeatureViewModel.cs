/*
 * Loads one page of admin gaming key features from the service into Current and keeps the features
 * under edit in Updated, with Editing true while any edits are pending. BatchUpdate sends all
 * pending edits in one call, and Refresh reloads the page while keeping those edits.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Enums;
using Zendavia.Models;
using Zendavia.Models.Admins;
using Zendavia.Mvvm;
using Zendavia.Services.Admins;
using Zendavia.ViewModels.Abstractions;

// ReSharper disable ExplicitCallerInfoArgument

namespace Zendavia.ViewModels.Admins;

public partial class AdminGamingKeyFeatureViewModel(ViewModelDeps deps, IAdminGamingKeyFeatureService service) : ViewModelBase(deps)
{
    private readonly IAdminGamingKeyFeatureService _service = service;
    [ObservableProperty] private bool editing;
    
    [ObservableProperty] private ObservableCollection<AdminGamingKeyFeature> current = [];
    [ObservableProperty] private ObservableCollection<AdminGamingKeyFeature> updated = [];
    [ObservableProperty] private PaginationFilter filter = new()
    {
        PageSize = 14
    };

    public override async Task InitializeAsync()
    {
        var list = await _service.GetPaginated(Filter);
        Current = new ObservableCollection<AdminGamingKeyFeature>(list);
    }
    
    [RelayCommand]
    private void EditKeyFeature(AdminGamingKeyFeature feature)
    {
        // Features are matched by Id, so editing the same feature twice leaves Updated and Editing
        // unchanged.
        if(!Updated.Any(a => a.Id == feature.Id))
        {
            Updated.Add(feature);
            Editing = true;
        }
    }
    
    [RelayCommand]
    private void CancelEditKeyFeature(AdminGamingKeyFeature feature)
    {
        Updated.Remove(feature);
        if(Updated.Count == 0)
            Editing = false;
    }
    
    [RelayCommand]
    private async Task BatchUpdate()
    {
        // If the service returns false, Updated and Editing stay as they are, so the same edits
        // can be sent again.
        if (await _service.BatchUpdate(Updated.ToList()))
        {
            Updated = [];
            Editing = false;
        }
    }

    [RelayCommand]
    private void Cancel()
    {
        Updated = [];
        Editing = false;
    }

    [RelayCommand]
    private async Task Refresh()
    {
        var list = await _service.GetPaginated(Filter);
        Current = new ObservableCollection<AdminGamingKeyFeature>(
            list.Select(f => Updated.FirstOrDefault(u => u.Id == f.Id) ?? f));
    }
}
