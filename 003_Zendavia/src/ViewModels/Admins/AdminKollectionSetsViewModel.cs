/*
 * Holds the admin screen state for kollection sets and switches between the mobile and desktop
 * lists. ReloadPlatformAsync clears everything, then fetches the enabled list and the first page
 * of all sets at the same time. A load counter lets any async work that finishes late (page
 * changes, create, delete, save) drop results that belong to an earlier load or to the other
 * platform. Edits to the enabled sets turn on Editing and re-sort that list. Save sends the list
 * back and CancelEdit reloads it. Banner images are picked to a local path first and uploaded in a
 * separate step.
 */
using CommunityToolkit.Maui.Core.Extensions;
using CommunityToolkit.Maui.Storage;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Analytics;
using Zendavia.Models;
using Zendavia.Models.Admins.KollectionSets;
using Zendavia.Mvvm;
using Zendavia.ViewModels.Abstractions;
using Zendavia.Resources.Strings;
using Zendavia.Services.StateManagement;
using Zendavia.Services.Admins;
using Zendavia.Shared.Dtos.v1;
using Serilog;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Zendavia.ViewModels.Admins;

public partial class AdminKollectionSetsViewModel : NavigationEnabledViewModelBase
{
    private readonly IAdminKollectionSetService _service;
    /// <summary>
    /// Incremented at the start of every reload. Handlers read it before awaiting and compare it
    /// afterwards. For example, load 1 is still running when a toggle starts load 2, so load 1 then
    /// sees 1 != 2 and leaves the lists alone.
    /// </summary>
    private int _loadVersion;

    /// <summary>
    /// No PageChanged handler is attached to this first instance; the reload in InitializeAsync
    /// swaps it for a subscribed filter through ResetFilter.
    /// </summary>
    [ObservableProperty] private PaginationFilter filter = new()
    {
        PageSize = 12
    };

    [ObservableProperty] private ObservableCollection<AdminKollectionSet> enabledKollectionSets = [];
    [ObservableProperty] private ObservableCollection<AdminKollectionSet> kollectionSets = [];
    [ObservableProperty] private bool editing;
    [ObservableProperty] private string newKollectionSetName = string.Empty;

    [ObservableProperty] [NotifyPropertyChangedFor(nameof(PlatformLabel))]
    private bool isMobile;

    [ObservableProperty] private bool isSwitchingPlatform;
    [ObservableProperty] private string? loadError;

    public AdminKollectionSetsViewModel(ViewModelDeps deps, IAdminKollectionSetService service, IShellManagementService shellManagementService) : base(deps, shellManagementService)
    {
        _service = service;
    }

    public override async Task InitializeAsync()
    {
        await ReloadPlatformAsync();
    }

    public string PlatformLabel => IsMobile ? "Mobile" : "Desktop";

    private void ResetFilter()
    {
        // The old filter is unhooked first, so page changes on a discarded filter can no longer
        // trigger fetches.
        Filter.PageChanged -= Filter_PageChanged;
        Filter = new PaginationFilter
        {
            PageSize = 12
        };
        Filter.PageChanged += Filter_PageChanged;
    }

    private void DetachSetListeners()
    {
        foreach (var set in EnabledKollectionSets)
            set.PropertyChanged -= Set_PropertyChanged;
    }

    private void ReplaceEnabledSets(IEnumerable<AdminKollectionSet> sets)
    {
        // Detaching first stops the old set objects from still setting Editing or re-sorting the
        // new list.
        DetachSetListeners();
        EnabledKollectionSets = new ObservableCollection<AdminKollectionSet>(sets);
        foreach (var set in EnabledKollectionSets)
            set.PropertyChanged += Set_PropertyChanged;
        Editing = false;
    }

    private async Task ReloadPlatformAsync()
    {
        // The platform is captured before any await, so a toggle partway through cannot change
        // which platform this load asks for.
        var version = ++_loadVersion;
        var platform = IsMobile;
        IsSwitchingPlatform = true;
        LoadError = null;

        // Everything is cleared up front, so the previous platform's data is never shown while the
        // new data is loading.
        DetachSetListeners();
        EnabledKollectionSets = [];
        KollectionSets = [];
        Editing = false;
        NewKollectionSetName = string.Empty;
        ResetFilter();
        var filter = Filter;

        try
        {
            var enabledTask = _service.GetEnabledKollectionSets(platform);
            var paginatedTask = _service.GetKollectionSetsPaginated(filter, platform);
            // Both requests run concurrently. If either one throws, WhenAll throws and the catch
            // below reports the failure.
            await Task.WhenAll(enabledTask, paginatedTask);
            if (version != _loadVersion) return;

            ReplaceEnabledSets(await enabledTask);
            KollectionSets = new ObservableCollection<AdminKollectionSet>(await paginatedTask);
        }
        catch (Exception)
        {
            // Only the newest load may set LoadError or clear IsSwitchingPlatform. Otherwise an
            // older load finishing late would unlock the UI while a newer load is still running.
            if (version == _loadVersion)
                LoadError = "Failed to load Kollection Sets. Switch platforms to retry.";
        }
        finally
        {
            if (version == _loadVersion)
                IsSwitchingPlatform = false;
        }
    }

    [RelayCommand]
    private async Task TogglePlatform()
    {
        // Toggles are ignored while a reload is in progress.
        if (IsSwitchingPlatform) return;
        IsMobile = !IsMobile;
        await ReloadPlatformAsync();
    }

    /// <summary>
    /// The handler is async void, so every exception is caught inside it. The result is applied
    /// only if the load version, the filter instance and the platform are all unchanged.
    /// </summary>
    private async void Filter_PageChanged(int page)
    {
        if (IsSwitchingPlatform) return;
        var version = _loadVersion;
        var pageFilter = Filter;
        var platform = IsMobile;
        try
        {
            var newFilteredKollections = await _service.GetKollectionSetsPaginated(pageFilter, platform);
            if (version == _loadVersion && ReferenceEquals(pageFilter, Filter) && platform == IsMobile)
                KollectionSets = new ObservableCollection<AdminKollectionSet>(newFilteredKollections);
        }
        catch (Exception)
        {
            if (version == _loadVersion)
                LoadError = "Failed to load this page of Kollection Sets.";
        }
    }

    private void Set_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // Property changes raised during a reload do not count as user edits.
        if (IsSwitchingPlatform) return;
        // Any property change marks the list as edited, including properties that do not trigger
        // the re-sort below.
        Editing = true;

        if (sender is not AdminKollectionSet) return;
        if (e.PropertyName is nameof(AdminKollectionSet.Enabled) or nameof(AdminKollectionSet.StartDate)
            or nameof(AdminKollectionSet.EndDate) or nameof(AdminKollectionSet.BackgroundColorArgb)
            or nameof(AdminKollectionSet.BannerColorArgb))
        {
            // Enabled sets come first, sorted by earliest StartDate. Disabled sets all get
            // MaxValue here, so they tie and are then sorted by latest EndDate. The collection is
            // replaced rather than reordered in place.
            EnabledKollectionSets = new ObservableCollection<AdminKollectionSet>(EnabledKollectionSets
                .OrderByDescending(x => x.Enabled)
                .ThenBy(x => x.Enabled ? x.StartDate : DateTime.MaxValue)
                .ThenByDescending(x => x.EndDate));
        }
    }

    [RelayCommand]
    private async Task Create()
    {
        if (IsSwitchingPlatform || string.IsNullOrWhiteSpace(NewKollectionSetName)) return;
        var version = _loadVersion;
        var platform = IsMobile;
        // A new set starts disabled, with both dates set to the current UTC time, on the platform
        // currently shown.
        var newSet = new AdminKollectionSet
        {
            Name = NewKollectionSetName.Trim(),
            Description = null,
            Enabled = false,
            IsMobile = IsMobile,
            StartDate = DateTime.UtcNow,
            EndDate = DateTime.UtcNow
        };
        var result = await _service.CreateKollectionSet(newSet);
        if (result is null) return;
        // A reload happens only if the user has not switched platform or reloaded during the
        // create call.
        if (version != _loadVersion || platform != IsMobile) return;

        await ReloadPlatformAsync();
    }

    [RelayCommand]
    private void Edit(AdminKollectionSet set)
    {
        // The Id check prevents the same set from being listed twice. The set must also belong to
        // the platform shown.
        if (IsSwitchingPlatform || set.IsMobile != IsMobile || EnabledKollectionSets.Any(x => x.Id == set.Id))
            return;

        // The set is inserted at the top and watched, so it is included in what Save sends.
        EnabledKollectionSets.Insert(0, set);
        set.PropertyChanged += Set_PropertyChanged;
        Editing = true;
    }

    [RelayCommand]
    private async Task Delete(AdminKollectionSet set)
    {
        // Deleting is blocked while there are unsaved edits and for enabled sets.
        if (IsSwitchingPlatform || Editing || set.Enabled || set.IsMobile != IsMobile) return;
        var version = _loadVersion;
        var platform = IsMobile;
        if (await _service.DeleteKollectionSet(set) && version == _loadVersion && platform == IsMobile)
            await ReloadPlatformAsync();
    }

    [RelayCommand]
    private async Task CancelEdit()
    {
        await ReloadPlatformAsync();
    }

    [RelayCommand]
    private async Task Save()
    {
        if (IsSwitchingPlatform) return;
        var version = _loadVersion;
        var platform = IsMobile;
        // A snapshot is taken so that edits made during the await do not change what is sent.
        var updatedSets = EnabledKollectionSets.ToList();
        if (await _service.UpdateKollectionSets(updatedSets) && version == _loadVersion && platform == IsMobile)
            await ReloadPlatformAsync();
    }

    [RelayCommand]
    private async Task SetImage(AdminKollectionSet set)
    {
        try
        {
            // Allowed file types are declared only for WinUI.
            var result = await FilePicker.Default.PickAsync(new PickOptions()
            {
                PickerTitle = Strings.Common_Actions_PickImage,
                FileTypes = new FilePickerFileType(new Dictionary<DevicePlatform, IEnumerable<string>>
                {
                    { DevicePlatform.WinUI, new[] { ".png", ".jpg", ".jpeg", ".gif", ".bmp" } }
                })
            });
            if (result is null)
                return;

            // Only the local path and content type are stored here; SaveNewBanner does the upload.
            set.NewBannerFileType = result.ContentType;
            set.NewBanner = result.FullPath;
        }
        catch (Exception)
        {
            // Could not pick file, do nothing
        }
    }

    [RelayCommand]
    private async Task SaveNewBanner(AdminKollectionSet set)
    {
        // Nothing happens unless SetImage has already stored both values.
        if (set.NewBanner == null || set.NewBannerFileType == null) return;

        FileUpload banner = new FileUpload
        {
            File = await File.ReadAllBytesAsync(set.NewBanner),
            Type = set.NewBannerFileType
        };

        await _service.UploadBanner(set, banner);
    }
    
    [RelayCommand]
    private void CancelNewBanner(AdminKollectionSet set)
    {
        // Clearing both values discards the picked image, so SaveNewBanner will return without
        // uploading.
        set.NewBannerFileType = null;
        set.NewBanner = null;
    }

    [RelayCommand]
    private async Task EditKollections(AdminKollectionSet set)
    {
        if (IsSwitchingPlatform || set.IsMobile != IsMobile) return;
        // The set object itself is passed to the target page, keyed by that view model's property
        // name.
        await GoToPageAsync("AdminKollectionsPage", NavigationPageName.Untracked, true, new Dictionary<string, object>()
        {
           { nameof(AdminKollectionsViewModel.ActiveKollectionSet), set }
        });
    }

    [RelayCommand]
    private async Task Preview(AdminKollectionSet set)
    {
        if (IsSwitchingPlatform || set.IsMobile != IsMobile) return;
        // Only the set's Id is passed to the preview page.
        await GoToPageAsync("AdminKollectionSetPreviewPage", NavigationPageName.Untracked, true, new Dictionary<string, object>()
        {
           { nameof(AdminKollectionSetPreviewViewModel.ActiveId), set.Id }
        });
    }
}
