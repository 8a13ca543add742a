/*
 * Lets an admin choose a Kollection set for the mobile or desktop platform, then view, reorder,
 * enable, create, delete and save the Kollections in that set. Setting ActiveKollectionSet from
 * navigation or from the picker starts a load: ReloadPlatformAsync fetches the platform's sets and
 * picks one, and LoadKollectionsAsync then fills the enabled list and one page of all Kollections.
 * Every async path reads _loadVersion before awaiting and drops its result if a newer load has
 * started since. IsSwitchingPlatform is true while a load runs and blocks edits and further loads.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Analytics;
using Zendavia.Models;
using Zendavia.Models.Admins;
using Zendavia.Models.Admins.KollectionSets;
using Zendavia.Mvvm;
using Zendavia.Services;
using Zendavia.Services.Admins;
using Zendavia.Services.StateManagement;
using Zendavia.ViewModels.Abstractions;
using Microsoft.Extensions.Logging;

namespace Zendavia.ViewModels.Admins;

[QueryProperty(nameof(ActiveKollectionSet), nameof(ActiveKollectionSet))]
public partial class AdminKollectionsViewModel(
	ViewModelDeps deps,
	IAdminKollectionSetService service,
	IShellManagementService shellManagementService
) : NavigationEnabledViewModelBase(deps, shellManagementService)
{
	private readonly IAdminKollectionSetService _service = service;
	/// <summary>
	/// Only ReloadPlatformAsync and SelectSetAsync increment this. Other paths compare their
	/// captured copy with it after each await.
	/// </summary>
	private int _loadVersion;
	/// <summary>
	/// While AssignActiveSet is running, these flags stop the two change handlers from starting
	/// another load.
	/// </summary>
	private bool _assigningActiveSet;
	private bool _assigningSelectedSet;

	[ObservableProperty] private PaginationFilter filter = new() { PageSize = 12 };
	[ObservableProperty] private ObservableCollection<AdminKollection> enabledKollections = [];
	[ObservableProperty] private ObservableCollection<AdminKollection> kollections = [];
	[ObservableProperty] private ObservableCollection<AdminKollectionSet> availableKollectionSets = [];
	[ObservableProperty] private bool editing;
	[ObservableProperty, NotifyPropertyChangedFor(nameof(CanEditKollections))]
	private AdminKollectionSet? activeKollectionSet;
	[ObservableProperty] private AdminKollectionSet? selectedKollectionSet;
	[ObservableProperty, NotifyPropertyChangedFor(nameof(PlatformLabel))] private bool isMobile;
	[ObservableProperty, NotifyPropertyChangedFor(nameof(CanEditKollections))] private bool isSwitchingPlatform;
	[ObservableProperty] private string newKollectionName = string.Empty;
	[ObservableProperty] private string? loadError;

	public string PlatformLabel => IsMobile ? "Mobile" : "Desktop";
	public bool CanEditKollections => ActiveKollectionSet is not null && !IsSwitchingPlatform;

	/// <summary>
	/// Unhooking the old filter stops its page events from reaching this view model. Because the
	/// filter is a new instance, pending page loads that captured the old filter fail their
	/// ReferenceEquals check and discard their result.
	/// </summary>
	private void ResetFilter()
	{
		Filter.PageChanged -= Filter_PageChanged;
		Filter = new PaginationFilter { PageSize = 12 };
		Filter.PageChanged += Filter_PageChanged;
	}

	/// <summary>
	/// Only rows in EnabledKollections carry the Kollection_PropertyChanged listener, so only those
	/// rows are unhooked here.
	/// </summary>
	private void DetachKollectionListeners()
	{
		foreach (var kollection in EnabledKollections)
			kollection.PropertyChanged -= Kollection_PropertyChanged;
	}

	private void ClearRows()
	{
		DetachKollectionListeners();
		EnabledKollections = [];
		Kollections = [];
		Editing = false;
		NewKollectionName = string.Empty;
		ResetFilter();
	}

	/// <summary>
	/// Sets both properties without starting a load. The finally block clears the flags even if a
	/// change notification throws.
	/// </summary>
	private void AssignActiveSet(AdminKollectionSet? set)
	{
		_assigningActiveSet = true;
		_assigningSelectedSet = true;
		try
		{
			ActiveKollectionSet = set;
			SelectedKollectionSet = set;
		}
		finally
		{
			_assigningActiveSet = false;
			_assigningSelectedSet = false;
		}
	}

	/// <summary>
	/// Runs for outside assignments such as the navigation query. It switches to the set's platform
	/// and reloads with that set preferred.
	/// </summary>
	partial void OnActiveKollectionSetChanged(AdminKollectionSet? oldValue, AdminKollectionSet? newValue)
	{
		if (_assigningActiveSet || newValue is null)
			return;

		IsMobile = newValue.IsMobile;
		_ = ReloadPlatformAsync(newValue.Id);
	}

	/// <summary>
	/// Runs when the user picks a set other than the current one in the picker.
	/// </summary>
	partial void OnSelectedKollectionSetChanged(AdminKollectionSet? value)
	{
		if (_assigningSelectedSet || value is null || value.Id == ActiveKollectionSet?.Id)
			return;

		_ = SelectSetAsync(value);
	}

	private async Task ReloadPlatformAsync(long? preferredSetId = null)
	{
		// The platform is captured before the await, so a later toggle cannot mix one platform's
		// sets into another platform's load.
		var version = ++_loadVersion;
		var isMobile = IsMobile;
		IsSwitchingPlatform = true;
		LoadError = null;
		ClearRows();
		AvailableKollectionSets = [];
		AssignActiveSet(null);

		try
		{
			var sets = await _service.GetKollectionSetsForPlatform(isMobile);
			if (version != _loadVersion)
				return;

			AvailableKollectionSets = new ObservableCollection<AdminKollectionSet>(sets);
			var now = DateTime.UtcNow;
			// Picks the set in this order: the preferred id, then an enabled set whose window
			// holds now (StartDate <= now < EndDate), then any enabled set, then the first set.
			// For example, with no preferred id and sets A (disabled), B (enabled, expired) and C
			// (enabled, current), C is chosen.
			var active = sets.FirstOrDefault(x => x.Id == preferredSetId)
				?? sets.FirstOrDefault(x => x.Enabled && x.StartDate <= now && x.EndDate > now)
				?? sets.FirstOrDefault(x => x.Enabled)
				?? sets.FirstOrDefault();
			AssignActiveSet(active);

			if (active is not null)
				await LoadKollectionsAsync(version, active, Filter);
		}
		catch (Exception)
		{
			// Only the newest load reports its error or clears the busy flag. Older loads leave
			// both to the newest one.
			if (version == _loadVersion)
				LoadError = "Failed to load Kollections for this platform.";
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
		if (IsSwitchingPlatform)
			return;

		IsMobile = !IsMobile;
		await ReloadPlatformAsync();
	}

	private async Task SelectSetAsync(AdminKollectionSet set)
	{
		// A set from the other platform is ignored, because the rows and picker show only the
		// current platform.
		if (IsSwitchingPlatform || set.IsMobile != IsMobile)
			return;

		var version = ++_loadVersion;
		IsSwitchingPlatform = true;
		LoadError = null;
		ClearRows();
		AssignActiveSet(set);

		try
		{
			await LoadKollectionsAsync(version, set, Filter);
		}
		catch (Exception)
		{
			if (version == _loadVersion)
				LoadError = "Failed to load the selected Kollection Set.";
		}
		finally
		{
			if (version == _loadVersion)
				IsSwitchingPlatform = false;
		}
	}

	/// <summary>
	/// Reloads only the enabled rows. It does not increment the version, so a full load started in
	/// the meantime wins.
	/// </summary>
	public async Task RefreshEnabled()
	{
		if (IsSwitchingPlatform || ActiveKollectionSet is not { } set)
			return;

		var version = _loadVersion;
		var enabled = await _service.GetEnabledKollections(set.Id);
		if (version != _loadVersion || ActiveKollectionSet?.Id != set.Id)
			return;

		DetachKollectionListeners();
		EnabledKollections = new ObservableCollection<AdminKollection>(enabled);
		foreach (var k in EnabledKollections)
			k.PropertyChanged += Kollection_PropertyChanged;
		Editing = false;
	}

	/// <summary>
	/// Runs both requests in parallel. Exceptions reach the callers' catch blocks. The result is
	/// applied only if the version, the active set and the filter instance are all unchanged.
	/// </summary>
	private async Task LoadKollectionsAsync(int version, AdminKollectionSet set, PaginationFilter pageFilter)
	{
		var enabledTask = _service.GetEnabledKollections(set.Id);
		var pageTask = _service.GetKollectionsPaginated(set.Id, pageFilter);
		await Task.WhenAll(enabledTask, pageTask);

		if (version != _loadVersion || ActiveKollectionSet?.Id != set.Id || !ReferenceEquals(Filter, pageFilter))
			return;

		DetachKollectionListeners();
		var enabled = await enabledTask;
		EnabledKollections = new ObservableCollection<AdminKollection>(enabled);
		foreach (var k in EnabledKollections)
			k.PropertyChanged += Kollection_PropertyChanged;

		var kollections = await pageTask;
		Kollections = new ObservableCollection<AdminKollection>(kollections);
		Editing = false;
	}

	/// <summary>
	/// This is an async void event handler, so every failure has to be caught here. The page
	/// argument is unused because the service receives the filter itself.
	/// </summary>
	private async void Filter_PageChanged(int _)
	{
		if (IsSwitchingPlatform || ActiveKollectionSet is not { } set)
			return;

		var version = _loadVersion;
		var pageFilter = Filter;
		try
		{
			var page = await _service.GetKollectionsPaginated(set.Id, pageFilter);
			if (version == _loadVersion && ActiveKollectionSet?.Id == set.Id && ReferenceEquals(Filter, pageFilter))
				Kollections = new ObservableCollection<AdminKollection>(page);
		}
		catch (Exception)
		{
			if (version == _loadVersion)
				LoadError = "Failed to load this page of Kollections.";
		}
	}

	/// <summary>
	/// Any property change on an enabled row marks the view as having unsaved edits, including
	/// SortOrder changes made by the reorder code.
	/// </summary>
	private void Kollection_PropertyChanged(object? sender, PropertyChangedEventArgs e)
	{
		if (IsSwitchingPlatform)
			return;

		Editing = true;

		if (sender is AdminKollection kollection)
			switch (e.PropertyName)
			{
				case nameof(AdminKollection.Enabled): EnabledToggleHandler(kollection);
					break;
				default: break;
			}
	}

	private void EnabledToggleHandler(AdminKollection kollection)
	{
		// An enabled row goes to the end, at the highest other order plus 1. If no other row is
		// enabled, Max gives null, so the order becomes 0 + 1 = 1.
		if (kollection.Enabled)
			kollection.SortOrder = EnabledKollections
				.Where(x => x.Enabled && x != kollection)
				.Max(x => (long?)x.SortOrder).GetValueOrDefault() + 1;
		else
		{
			// Disabling closes the gap. With orders 1, 2 and 3, disabling the row at 2 moves 3
			// down to 2, and the disabled row gets 0.
			foreach (var admin in EnabledKollections.Where(x => x.Enabled && x.SortOrder > kollection.SortOrder).OrderBy(x => x.SortOrder))
				admin.SortOrder--;
			kollection.SortOrder = 0;
		}

		// Sorting ascending keeps disabled rows, which have order 0, at the front.
		EnabledKollections = new ObservableCollection<AdminKollection>(EnabledKollections.OrderBy(x => x.SortOrder));
	}

	[RelayCommand]
	public void SortOrderUp(AdminKollection kollection)
	{
		if (IsSwitchingPlatform || kollection.SortOrder == 0 || !kollection.Enabled)
			return;
		var other = EnabledKollections.FirstOrDefault(x => x.SortOrder == kollection.SortOrder + 1);
		if (other is null || other.SortOrder == 0)
			return;
		kollection.SortOrder++;
		other.SortOrder--;
		EnabledKollections = new ObservableCollection<AdminKollection>(EnabledKollections.OrderBy(x => x.SortOrder));
	}

	[RelayCommand]
	public void SortOrderDown(AdminKollection kollection)
	{
		if (IsSwitchingPlatform || kollection.SortOrder == 0 || !kollection.Enabled)
			return;
		var other = EnabledKollections.FirstOrDefault(x => x.SortOrder == kollection.SortOrder - 1);
		if (other is null || other.SortOrder == 0)
			return;
		kollection.SortOrder--;
		other.SortOrder++;
		EnabledKollections = new ObservableCollection<AdminKollection>(EnabledKollections.OrderBy(x => x.SortOrder));
	}

	[RelayCommand]
	private async Task CreateKollection()
	{
		if (!CanEditKollections || string.IsNullOrWhiteSpace(NewKollectionName))
			return;

		var set = ActiveKollectionSet!;
		var version = _loadVersion;
		var kollection = new AdminKollection { Name = NewKollectionName.Trim(), Enabled = false, SortOrder = 0 };
		var result = await _service.CreateKollection(set.Id, kollection);
		if (result is null || version != _loadVersion || ActiveKollectionSet?.Id != set.Id || IsMobile != set.IsMobile)
			return;

		await ReloadPlatformAsync(set.Id);
	}

	[RelayCommand]
	public void EditList(AdminKollection kollection)
	{
		if (!CanEditKollections || EnabledKollections.Any(x => x.Id == kollection.Id))
			return;
		kollection.SortOrder = 0;
		EnabledKollections.Insert(0, kollection);
		kollection.PropertyChanged += Kollection_PropertyChanged;
		Editing = true;
	}

	[RelayCommand]
	public async Task DeleteList(AdminKollection kollection)
	{
		if (!CanEditKollections || Editing || kollection.Enabled)
			return;

		var set = ActiveKollectionSet!;
		var version = _loadVersion;
		var success = await _service.DeleteKollection(set.Id, kollection);
		if (success && version == _loadVersion && ActiveKollectionSet?.Id == set.Id && IsMobile == set.IsMobile)
			await ReloadPlatformAsync(set.Id);
	}

	[RelayCommand]
	public async Task CancelEdit()
	{
		if (ActiveKollectionSet is { } set)
			await ReloadPlatformAsync(set.Id);
	}

	[RelayCommand]
	private async Task Save()
	{
		if (!CanEditKollections)
			return;

		var set = ActiveKollectionSet!;
		var version = _loadVersion;
		var enabled = EnabledKollections.ToList();
		var success = await _service.UpdateKollections(set.Id, enabled);
		if (success && version == _loadVersion && ActiveKollectionSet?.Id == set.Id && IsMobile == set.IsMobile)
			await ReloadPlatformAsync(set.Id);
	}

	[RelayCommand]
	private async Task EditGames(AdminKollection kollection)
	{
		if (!CanEditKollections)
			return;
		var parameters = new Dictionary<string, object?>
		{
			[nameof(AdminKollectionGamesViewModel.ActiveKollection)] = kollection,
			[nameof(AdminKollectionGamesViewModel.IsMobile)] = ActiveKollectionSet!.IsMobile
		};
		await GoToPageAsync("AdminKollectionGamesPage", NavigationPageName.Untracked, true, parameters, false, false);
	}

	[RelayCommand]
	private async Task Preview()
	{
		if (!CanEditKollections)
			return;
		var parameters = new Dictionary<string, object?>
		{
			[nameof(AdminKollectionSetPreviewViewModel.ActiveId)] = ActiveKollectionSet!.Id
		};
		await GoToPageAsync("AdminKollectionSetPreviewPage", NavigationPageName.Untracked, true, parameters, false, false);
	}
}
