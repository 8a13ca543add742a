/*
 * Binds the editor controls to the selected kollection set, loads sets page by page from
 * CollectionSetApi, replays cached pending edits onto them, sends those edits on save, and swaps
 * banner images for the selected set. Fetching and loading more both append results to
 * TotalKollectionSets, pass them through MakeOffLineChanges, then rebuild SortedKollectionSets in
 * name order and update the fetched and total labels. AdminKollectionSetsRequest.Current holds the
 * shared query and page index, and fetching stops at an alert when it is null. The save commands
 * create one if missing, and ReloadSearch creates one for a non-empty search and clears it for an
 * empty one. ZendaviaCache.Current holds the pending changes, cached sets and refresh properties
 * that SaveAsync, SendChange, RefreshAsync and MakeOffLineChanges read and update. Banner commands
 * pick a PNG, add it to the notebook, then hand it to upLoad and UploadPicture, which resize it
 * and show it on the selected set.
 */
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Application.Admins.KollectionSets;
using Zendavia.Application.Commands;
using Zendavia.Application.Media;
using Zendavia.Application.Payloads.Admins.KollectionSets;
using Zendavia.Application.Services;
using Zendavia.Controls.Layout;
using Zendavia.Models.Admins.KollectionSets;
using Zendavia.Models.Queries;
using Zendavia.Operations.Logs;
using Zendavia.Resources.Styles.Controls;
using Zendavia.Services.Admins.KollectionSets;
using Zendavia.UI;
using LormeDor.Domain.DataAccess;
using LormeDor.Windows.UI;
using LormeDor.Windows.UI.Controls;
using Microsoft.Maui.Controls;

namespace Zendavia.Pages.Admins;

/// <summary>
/// Administration page for managing Kollection set colors and banner backgrounds.
/// </summary>
public partial class AdminKollectionSetsPage : CoreContentPage
{
    /// <summary>
    /// Read by CancelChanges: when it is above zero, the user must confirm before the loaded sets
    /// are reset from the cache.
    /// </summary>
    int pendingChangeCount;

	#region Constructors

	/// <summary>
	/// Initializes a new instance of the <see cref="AdminKollectionSetsPage"/> class.
	/// </summary>
	public AdminKollectionSetsPage()
	{
		// The XAML controls must exist before ApplyEditableItemBindings attaches bindings to them,
		// so InitializeComponent has to run first.
		this.InitializeComponent();
		this.ApplyEditableItemBindings();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="AdminKollectionSetsPage"/> class.
    /// </summary>
    public AdminKollectionSetsPage(AdminKollectionSetsPayload? payload)
		: this()
	{
		this.Payload = payload;
		// Binds the content's BindingContext to the SelectedEditableItem path of the page's
		// context, so the editor bindings resolve against the selected item. Only this constructor
		// adds the binding; the parameterless one leaves the content on the page's own context.
		this.Content.SetBinding(BindingContextProperty, "SelectedEditableItem");
    }

    #endregion

    #region Bindings

    /// <summary>
    /// Binds the editor controls to the selected kollection set.
    /// </summary>
    void ApplyEditableItemBindings()
    {
        // Each path names an AdminKollectionSet property and resolves against whatever context the
        // control inherits. No values are set here, so the editors stay empty until a set becomes
        // that context.
        this.NameEntry.SetBinding(Entry.TextProperty, new Binding(nameof(AdminKollectionSet.Name)));
        this.DisplayPlatformValueLabel.SetBinding(Label.TextProperty, new Binding(nameof(AdminKollectionSet.PlatformLabel)));
        this.EnableCheckBox.SetBinding(CheckBox.IsCheckedProperty, new Binding(nameof(AdminKollectionSet.Enabled)));
        this.DescriptionEditor.SetBinding(Editor.TextProperty, new Binding(nameof(AdminKollectionSet.Description)));
        // The date and the time of each window are bound to separate properties, so one picker
        // edits StartDateDate and StartDateTime independently of each other.
        this.StartDateTime.SetBinding(NullableDateTimePicker.DateProperty, new Binding(nameof(AdminKollectionSet.StartDateDate)));
        this.StartDateTime.SetBinding(NullableDateTimePicker.TimeProperty, new Binding(nameof(AdminKollectionSet.StartDateTime)));
        this.EndDateTime.SetBinding(NullableDateTimePicker.DateProperty, new Binding(nameof(AdminKollectionSet.EndDateDate)));
        this.EndDateTime.SetBinding(NullableDateTimePicker.TimeProperty, new Binding(nameof(AdminKollectionSet.EndDateTime)));
        // Each color is bound twice, once as the numeric ARGB value and once as its string form,
        // so two entries show the same color in two forms.
        this.BackgroundColorArgbEntry.SetBinding(Entry.TextProperty, new Binding(nameof(AdminKollectionSet.BackgroundColorArgb)));
        this.BackgroundColorEntry.SetBinding(Entry.TextProperty, new Binding(nameof(AdminKollectionSet.BackgroundColorArgbAsString)));
        this.BannerColorArgbEntry.SetBinding(Entry.TextProperty, new Binding(nameof(AdminKollectionSet.BannerColorArgb)));
        this.BannerColorEntry.SetBinding(Entry.TextProperty, new Binding(nameof(AdminKollectionSet.BannerColorArgbAsString)));
        // The "." path gives the button the whole current item as its context rather than a single
        // property of it.
        this.UploadButton.SetBinding(BindingContextProperty, new Binding("."));
        this.BannerDisplayLabel.SetBinding(Label.TextProperty, new Binding(nameof(AdminKollectionSet.BannerDisplay)));
        // The new-banner label is shown only while HasNewBanner is true on the current item.
        this.NewBannerLabel.SetBinding(IsVisibleProperty, new Binding(nameof(AdminKollectionSet.HasNewBanner)));
        this.DeleteBannerButton.SetBinding(BindingContextProperty, new Binding("."));
        this.CopyLinkButton.SetBinding(BindingContextProperty, new Binding("."));
    }

    #endregion

    #region Methods

	/// <summary>
	/// Applies localized page text.
	/// </summary>
	protected override void OnLanguageChanged()
	{
		// Re-reads every label from the string resources, so it has to run again after a language
		// switch for the text to change.
		this.Title = Resources.Strings.Labels.AdminKollectionSetsTitle;
		this.SubtitleLabel.Text = Resources.Strings.Labels.AdminKollectionSetsTitle;
		this.SearchEntry.Placeholder = Resources.Strings.Labels.LibrarySearchPlaceholder2;
		// Uses the same format as the fetch methods, e.g. a total of 42 gives "Total: 42", so the
		// counts survive a language switch.
		this.TotalSetsLabel.Text = $"{Resources.Strings.Labels.Total}: {this.TotalKollectionSetsCount}";
		this.FetchedSetsLabel.Text = $"{Resources.Strings.Labels.Fetched}: {this.SortedKollectionSets.Count}";
		this.LoadMoreButton.Text = Resources.Strings.Buttons.LoadMore;
		this.SaveButton.Text = Resources.Strings.Buttons.Save;
		this.SaveNowButton.Text = Resources.Strings.Buttons.Save;
		this.RefreshButton.Text = Resources.Strings.Buttons.Refresh;
		this.PageActivityIndicator.Title = Resources.Strings.States.Loading;
		// Adds a trailing asterisk after the Id and the Name Key labels.
		this.IdLabel.Text = $"{Resources.Strings.Labels.Id} *";
		this.NameLabel.Text = $"{Resources.Strings.Labels.Name} {Resources.Strings.Labels.Key} *";
		this.DisplayPlatformLabel.Text = $"{Resources.Strings.Labels.Platform} {Resources.Strings.Labels.Display}";
		this.BackgroundColorLabel.Text = $"{Resources.Strings.Labels.Background} {Resources.Strings.Labels.Color}";
		this.BannerColorLabel.Text = $"{Resources.Strings.Labels.Banner} {Resources.Strings.Labels.Color}";
		this.EnableCheckBox.Content = $"{Resources.Strings.Buttons.Enable} {Resources.Strings.Labels.KollectionSets}";
		this.StartDateTime.NullDateCheckBoxContent = $"{Resources.Strings.Buttons.Set} {Resources.Strings.Labels.InitialDate}";
		this.EndDateTime.NullDateCheckBoxContent = $"{Resources.Strings.Buttons.Set} {Resources.Strings.Labels.ExpireDate}";
		this.AddNewBannerButton.Text = $"{Resources.Strings.Buttons.Add} {Resources.Strings.Labels.Banner}";
		this.UploadButton.Text = Resources.Strings.Buttons.UploadImage;
		this.DeleteBannerButton.Text = Resources.Strings.Buttons.Delete;
		this.CopyLinkButton.Text = Resources.Strings.Buttons.CopyLink;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Fetches kollection sets from the API and prepares the editable page content.
    /// </summary>
    async Task FetchKollectionSetsAsync()
    {
        try
        {
            // Without a current request there is no query to build, so the alert is shown and the
            // method returns before any loading indicator is turned on.
            if (AdminKollectionSetsRequest.Current == null)
            {
                await Shell.Current.DisplayAlert(
                    Resources.Strings.Sentences.AdminRequestRequired,
                    Resources.Strings.Sentences.AdminPageReturnRequired, Resources.Strings.Buttons.Ok);
                return;
            }

            this.PageActivityIndicator.IsShowingProgress = true;
            this.ReloadSearchButton.IsLoading = true;

            // Page 0 starts a fresh query, so earlier results are dropped; for any later page the
            // new results are appended to what is already loaded.
            if (AdminKollectionSetsRequest.Current.PageIndex == 0)
            {
                this.TotalKollectionSets.Clear();
            }

            var cts = new CancellationTokenSource();
            var adminKollectionSetsQuery = AdminKollectionSetsRequest.GetCurrentAsKollectionSetsQuery();

            // The count covers every set matching the query, not just this page, and is what the
            // Load more button is compared against below.
            this.TotalKollectionSetsCount = await CollectionSetApi.GetKollectionSetsCountAsync(adminKollectionSetsQuery, cts.Token);

            var kollectionSetsPayload = await CollectionSetApi.GetKollectionSetsAsync(
                    adminKollectionSetsQuery, cts.Token);

            // Each result is wrapped in a new AdminKollectionSet before it is added, so the page
            // edits its own objects.
            foreach (var kollectionSetResult in kollectionSetsPayload.KollectionSetResults)
            {
                var adminKollectionSet = new AdminKollectionSet(kollectionSetResult);
                this.TotalKollectionSets.Add(adminKollectionSet);
            }

            // Pending changes stored on the device are replayed onto the loaded sets before
            // sorting, so unsaved edits reappear after a reload.
            MakeOffLineChanges(this.TotalKollectionSets);

            // A new collection is built on each call rather than sorting in place, ordered by
            // Name.
            this.SortedKollectionSets = this.TotalKollectionSets.OrderBy(set => set.Name).ToObservableCollection();

            this.FetchedSetsLabel.Text = $"{Resources.Strings.Labels.Fetched}: {this.SortedKollectionSets.Count}";
            this.TotalSetsLabel.Text = $"{Resources.Strings.Labels.Total}: {this.TotalKollectionSetsCount}";
            // Load more stays visible while fewer sets are loaded than the server count, e.g. 50
            // of 120 shows it and 120 of 120 hides it.
            this.LoadMoreButton.IsVisible = this.SortedKollectionSets.Count != this.TotalKollectionSetsCount;
        }
        catch (Exception ex)
        {
            // Any failure in the count, the page request or the replay is logged and shown, and
            // the sets added so far stay in the list.
            PageLog.AddError(ex.Message, ex);

            await Shell.Current.DisplayAlert(
                Resources.Strings.Sentences.ErrorHasOccurred,
                ex.Message, Resources.Strings.Buttons.Ok);
        }
        finally
        {
            // The finally block runs on every path, including the early return when no request
            // exists, so the indicators are always reset.
            this.ReloadSearchButton.IsLoading = false;
            this.PageActivityIndicator.IsShowingProgress = false;
        }
    }

    /// <summary>
    /// Search command.
    /// </summary>
    [RelayCommand]
    async Task ReloadSearch()
    {
        try
        {
            // An empty or whitespace search clears the request, so the following fetch stops at
            // its request-required alert instead of loading anything.
            if (string.IsNullOrWhiteSpace(this.SearchEntry.Text))
            {
                AdminKollectionSetsRequest.Current = null;
            }
            else
            {
                // A search starts again at page 0, so its results replace the old ones.
                AdminKollectionSetsRequest.Current ??= new AdminKollectionSetsRequestState();
                AdminKollectionSetsRequest.Current.Query = this.SearchEntry.Text;
                AdminKollectionSetsRequest.Current.PageIndex = 0;
            }

            // The fetch runs for both branches, so the list is reloaded for the new query or the
            // alert is shown.
            await FetchKollectionSetsAsync();
        }
        catch (Exception ex)
        {
            PageLog.AddError(ex.Message, ex);

            await Shell.Current.DisplayAlert(
                Resources.Strings.Sentences.ErrorHasOccurred,
                ex.Message, Resources.Strings.Buttons.Ok);
        }
    }


    /// <summary>
	/// Refreshes cached kollection sets and the visible collection.
	/// </summary>
	/// <param name="props">Refresh properties.</param>
	async Task RefreshAsync(RefreshProperties props)
    {
        // The cache is reloaded when props are not empty, when no sets are cached yet, or when
        // props point at an item id above zero; only empty props with a filled cache skip the
        // reload.
        if (!props.IsEmpty || ZendaviaCache.Current?.KollectionSets == null || props.ItemId > 0)
        {
            await ZendaviaCache.SetKollectionSetsAsync();
        }

        // If the reload still left no cached sets there is nothing to merge, so the loaded items
        // stay as they are.
        if (ZendaviaCache.Current?.KollectionSets == null)
        {
            return;
        }

        // Only sets already loaded on the page are updated; cached sets that were never fetched
        // are not added to the list.
        foreach (var kollectionSetInfo in ZendaviaCache.Current.KollectionSets)
        {
            var existing = this.TotalKollectionSets.FirstOrDefault(a => a.Id == kollectionSetInfo.Id);
            if (existing != null)
            {
                // The existing instance is updated from a fresh AdminKollectionSet built from the
                // cached info, so it stays in the collections, and AddOriginal is called on it
                // afterwards.
                existing.SetProperties(new AdminKollectionSet(kollectionSetInfo));
                existing.AddOriginal();
            }
        }
    }

	/// <summary>
	/// Loads more kollection sets.
	/// </summary>
	/// <param name="showAlertOnFailure">Whether to display an alert when loading fails.</param>
	async Task LoadMoreAsync(bool showAlertOnFailure)
    {
        try
        {
            // The shared page index is advanced before the query is built, so the query asks for
            // the next page; with no current request nothing advances.
            AdminKollectionSetsRequest.Current?.NextPage();

            var cts = new CancellationTokenSource();
            var adminKollectionSetsQuery = AdminKollectionSetsRequest.GetCurrentAsKollectionSetsQuery();

            var kollectionSetsPayload = await CollectionSetApi.GetKollectionSetsAsync(
                    adminKollectionSetsQuery, cts.Token);

            // Results are appended and earlier pages are never replaced, so the sorted view grows
            // with each call.
            foreach (var kollectionSetResult in kollectionSetsPayload.KollectionSetResults)
            {
                var adminKollectionSet = new AdminKollectionSet(kollectionSetResult);
                this.TotalKollectionSets.Add(adminKollectionSet);
            }

            MakeOffLineChanges(this.TotalKollectionSets);

            this.SortedKollectionSets = this.TotalKollectionSets.OrderBy(set => set.Name).ToObservableCollection();

            this.FetchedSetsLabel.Text = $"{Resources.Strings.Labels.Fetched}: {this.SortedKollectionSets.Count}";
            // The total is not queried again here; the label shows the count from the last full
            // fetch.
            this.TotalSetsLabel.Text = $"{Resources.Strings.Labels.Total}: {this.TotalKollectionSetsCount}";
            this.LoadMoreButton.IsVisible = this.SortedKollectionSets.Count != this.TotalKollectionSetsCount;
        }
        catch (Exception ex)
        {
            // On failure the page index is stepped back so a retry asks for the same page again,
            // e.g. 3 becomes 2 and the next call advances it to 3.
            if (AdminKollectionSetsRequest.Current != null)
            {
                AdminKollectionSetsRequest.Current.PageIndex--;
            }

            // Errors are not logged here; with showAlertOnFailure false a failure leaves no trace
            // apart from the index rollback.
            if (showAlertOnFailure)
            {
                await Shell.Current.DisplayAlert(
                    Resources.Strings.Sentences.ErrorHasOccurred,
                    ex.Message, Resources.Strings.Buttons.Ok);
            }
        }
    }

    /// <summary>
    /// Save command.
    /// </summary>
    [RelayCommand]
    async Task Save()
    {
        try
        {
            this.SaveButton.IsLoading = true;
            this.PageActivityIndicator.IsShowingProgress = true;

            // Number of pending changes before saving, or 0 when the cache or its list is missing,
            // used afterwards to report how many were sent.
            var currentChanges = ZendaviaCache.Current?.PendingChanges?.Count ?? 0;
            // False means the user cancelled in SaveAsync, so nothing is reloaded or reported,
            // while the finally block still resets the indicators.
            if (!await this.SaveAsync())
            {
                return;
            }
            // Cleared here because FetchKollectionSetsAsync clears only on page 0, so with a later
            // page index the reload would otherwise append to the old list.
            this.TotalKollectionSets.Clear();

            // A fresh request state lets the reload run after a save even when no search was made;
            // FetchKollectionSetsAsync would otherwise stop at its alert.
            if (AdminKollectionSetsRequest.Current == null)
            {
                AdminKollectionSetsRequest.Current = new AdminKollectionSetsRequestState();
            }

            await FetchKollectionSetsAsync();

            // The difference is measured after the fetch, which may reload pending changes from
            // the device in MakeOffLineChanges, e.g. 5 before and 0 after reports "Saved 5
            // changes". Equal counts show the generic message; a missing list makes the difference
            // null, and 0 is reported.
            if (currentChanges >= 0 && currentChanges != ZendaviaCache.Current?.PendingChanges?.Count)
            {
                var result = currentChanges - ZendaviaCache.Current?.PendingChanges?.Count;
                await Shell.Current.DisplayAlert("Success!", $"Saved {result ?? 0} changes.", "OK");
            }
            else
            {
                await Shell.Current.DisplayAlert("Success!", $"Saved all changes.", "OK");
            }
        }
        catch (Exception ex)
        {
            PageLog.AddError(ex.Message, ex);

            await Shell.Current.DisplayAlert(
                Resources.Strings.Sentences.ErrorHasOccurred,
                ex.Message, Resources.Strings.Buttons.Ok);
        }
        finally
        {
            this.SaveButton.IsLoading = false;
            this.PageActivityIndicator.IsShowingProgress = false;
        }
    }

    /// <summary>
    /// SaveNow command.
    /// </summary>
    [RelayCommand]
    async Task SaveNow()
    {
        try
        {
            // Runs the same sequence as Save; only the button that shows the busy state differs.
            this.SaveNowButton.IsLoading = true;
            this.PageActivityIndicator.IsShowingProgress = true;

            var currentChanges = ZendaviaCache.Current?.PendingChanges?.Count ?? 0;
            if (!await this.SaveAsync())
            {
                return;
            }
            this.TotalKollectionSets.Clear();

            if (AdminKollectionSetsRequest.Current == null)
            {
                AdminKollectionSetsRequest.Current = new AdminKollectionSetsRequestState();
            }

            await FetchKollectionSetsAsync();

            // Same reporting as Save: the count before saving is compared with the count after the
            // reload.
            if (currentChanges >= 0 && currentChanges != ZendaviaCache.Current?.PendingChanges?.Count)
            {
                var result = currentChanges - ZendaviaCache.Current?.PendingChanges?.Count;
                await Shell.Current.DisplayAlert("Success!", $"Saved {result ?? 0} changes.", "OK");
            }
            else
            {
                await Shell.Current.DisplayAlert("Success!", $"Saved all changes.", "OK");
            }
        }
        catch (Exception ex)
        {
            PageLog.AddError(ex.Message, ex);

            await Shell.Current.DisplayAlert(
                Resources.Strings.Sentences.ErrorHasOccurred,
                ex.Message, Resources.Strings.Buttons.Ok);
        }
        finally
        {
            this.SaveNowButton.IsLoading = false;
            this.PageActivityIndicator.IsShowingProgress = false;
        }
    }

    /// <summary>
	/// Prompts to discard pending changes and restores the latest saved state.
	/// </summary>
	async void CancelChanges()
    {
        // With no pending edits counted the reset runs without asking; with any, choosing Cancel
        // in the prompt leaves everything as it is.
        if (this.pendingChangeCount > 0)
        {
            var result = await Shell.Current.DisplayAlert(
                "Unsaved changes found!",
                "Do you want to discard the changes?",
                "Discard", "Cancel");

            if (!result)
            {
                return;
            }
        }

        // The reset is queued on LongRunningComputedTasksQueue and the returned task is discarded,
        // so this method returns before the labels change.
        _ = Services.RunAsync(async Task () =>
        {
            // Uses the props recorded by the last save, or Empty when there are none, so with
            // Empty props only a missing cache forces a reload in RefreshAsync.
            await this.RefreshAsync(ZendaviaCache.Current?.LastSavedItemProps ?? RefreshProperties.Empty);
            // The sorted view is rebuilt so the refreshed values appear in name order.
            this.SortedKollectionSets = this.TotalKollectionSets.OrderBy(set => set.Name).ToObservableCollection();
            this.TotalSetsLabel.Text = $"{Resources.Strings.Labels.Total}: {this.TotalKollectionSetsCount}";
            this.FetchedSetsLabel.Text = $"{Resources.Strings.Labels.Fetched}: {this.SortedKollectionSets.Count}";
            // The refreshed state is passed to persistCurrentState after the labels are updated.
            this.persistCurrentState();

        }, "CancelChanges", false, LongRunningComputedTasksQueue.Instance);
    }

    /// <summary>
	/// Saves pending kollection set changes.
	/// </summary>
	/// <returns>False when the user cancels the save, so the caller reports no save.</returns>
	async Task<bool> SaveAsync()
    {
        // Collects the items changed during this save; it is stored as LastUpdatedItemProps at the
        // end.
        var props = RefreshProperties.Empty;

        // No pending list means nothing to send, which counts as a successful save, so callers
        // still reload and report.
        if (ZendaviaCache.Current?.PendingChanges == null)
        {
            return true;
        }

        // Any entry that is no longer Pending (Sent or Loaded) triggers the prompt. If the user
        // cancels, the save stops there: nothing is sent and the pending changes are kept.
        if (ZendaviaCache.Current.PendingChanges.Count(a => a.Status != PendingChangeStatus.Pending) != 0)
        {
            var result = await Shell.Current.DisplayAlert(
                Resources.Strings.Sentences.UnsavedChangesTitle,
                Resources.Strings.Sentences.UnsavedChanges,
                Resources.Strings.Buttons.Proceed,
                Resources.Strings.Buttons.Cancel
            );

            if (!result)
            {
                return false;
            }
        }

        // Each pass sends the first Pending entry and SendChange marks it Sent, so the count drops
        // by one per pass. An exception from SendChange leaves that entry Pending and ends the
        // save with the exception.
        while (ZendaviaCache.Current.PendingChanges != null
               && ZendaviaCache.Current?.PendingChanges.Count(a => a.Status == PendingChangeStatus.Pending) != 0)
        {
            var pendingChange =
                ZendaviaCache.Current.PendingChanges.First(change => change.Status == PendingChangeStatus.Pending);
            await this.SendChange(pendingChange, props);
        }

        // After sending, the cached sets are reloaded so the refresh below works from current
        // server values.
        await ZendaviaCache.SetKollectionSetsAsync();
        // LastSavedItemProps is built by snapShot from the Original of the first loaded set, or
        // from null when no set is loaded.
        ZendaviaCache.Current.LastSavedItemProps = snapShot(this.TotalKollectionSets.FirstOrDefault()?.Original);
        // The changed items are appended to props before the pending list is cleared, because
        // clearing first would leave nothing to record.
        props.AppendChangedItem<AdminKollectionSet>(ZendaviaCache.Current.PendingChanges);
        ZendaviaCache.Current.PendingChanges.Clear();
        ZendaviaCache.Current.LastUpdatedItemProps = props;
        // Persisting happens after the clear and after both refresh properties are set, so the
        // stored state already reflects the finished save.
        this.persistCurrentState();

        // Refreshes the loaded sets from the reloaded cache using the props just recorded.
        await RefreshAsync(ZendaviaCache.Current.LastSavedItemProps);
        return true;
    }

	/// <summary>
	/// Sends a single pending kollection set change.
	/// </summary>
	/// <param name="pendingChange">Pending change to send.</param>
	/// <param name="props">Refresh properties to update.</param>
	async Task SendChange(PendingChange pendingChange, RefreshProperties props)
    {
        // A change with no new item has nothing to build, so it is marked Sent without any
        // request.
        if (pendingChange.NewItem == null)
        {
            pendingChange.Status = PendingChangeStatus.Sent;
            return;
        }

        // A new AdminKollectionSet is built from the change and appended to TotalKollectionSets
        // before the method is examined.
        var kollectionSet = new AdminKollectionSet(pendingChange.NewItem);
        this.TotalKollectionSets.Add(kollectionSet);

        switch (pendingChange.Method)
        {
            case ChangeMethod.Add:
                {
                    break;
                }
            case ChangeMethod.Update:
                {
                    // The string Id is converted for the payload; a null Id gives 0, and a
                    // non-numeric one makes Convert.ToInt32 throw, which ends the save.
                    var id = Convert.ToInt32(kollectionSet.Id);
                    var dataPayload = kollectionSet.GetPayload<AdminKollectionSet, UpdateKollectionSetPayload>();
                    dataPayload.Id = id;
                    // The service takes a batch, so the single payload is wrapped in a one-item
                    // list.
                    var updateKollectionSetPayload = new UpdateKollectionSetsPayload
                    {
                        Data = new List<UpdateKollectionSetPayload> { dataPayload }
                    };

                    await Zendavia.Amuse.Services.Kollections.UpdateKollectionSetAsync(updateKollectionSetPayload);

                    // The change-flag key joins the numeric Range and the Id, e.g. Range 2 and Id
                    // "15" give "2_15". The flag is set to true whether or not the key already
                    // exists.
                    var key = $"{(int)kollectionSet.Range}_{kollectionSet.Id}";
                    if (ZendaviaCache.Current.HaveKollectionSetsChanged!.ContainsKey(key))
                    {
                        ZendaviaCache.Current.HaveKollectionSetsChanged[key] = true;
                    }
                    else
                    {
                        ZendaviaCache.Current.HaveKollectionSetsChanged.Add(key, true);
                    }

                    // Adds this set's id to props, using the cached sets and their Id as the
                    // lookup.
                    props.AppendIds(ZendaviaCache.Current.KollectionSets!, a => a.Id, [kollectionSet.Id]);
                    persistCurrentState();
                    break;
                }
            case ChangeMethod.Delete:
                {
                    break;
                }
            case ChangeMethod.None:

                break;
            default:

                break;
        }

        // Reached for every method once the switch ends, so the loop in SaveAsync moves on to the
        // next Pending entry.
        pendingChange.Status = PendingChangeStatus.Sent;
    }

    #endregion

    #region Images tab

    /// <summary>
	/// Adds a new banner image after opening the file picker.
	/// </summary>
	async Task AddNewBanner()
    {
        try
        {
            // Returns without changes when the picker is cancelled.
            var newFile = await Services.PickFileToOpenAsync(FileTypesTypes.Png);
            if (newFile == null)
            {
                return;
            }

            // The file is added under KollectionSetBanners.Id; a null result leaves the set
            // untouched and only shows an alert.
            var addFileResult = await Services.AddFileToNotebook(newFile, KollectionSetBanners.Id);
            if (addFileResult == null)
            {
                await Shell.Current.DisplayAlert("File not found", "Put the new file in the Notebook", "OK");
                return;
            }

            // With no selected set a blank AdminKollectionSet is created so the banner has
            // somewhere to go, and its display text starts from the current image source.
            if (this.selectedKollectionSet == null)
            {
                this.selectedKollectionSet = new AdminKollectionSet(); // Set banner file name to display
                this.selectedKollectionSet.BannerDisplay = this.BannerImage.Source.ToString();
            }

            this.selectedKollectionSet.HasNewBanner = true;
            // The name is the file name plus its first extension, e.g. "banner" and ".png" give
            // "banner.png", and the path joins the notebook directory with that name; 720 by 230
            // is recorded with the banner.
            this.selectedKollectionSet.NewBanner = new BannerInfo(
                    string.Concat(addFileResult.FileName, addFileResult.FileExtensions.FirstOrDefault()),
                    Path.Combine(addFileResult.Dir, string.Concat(addFileResult.FileName,
                            addFileResult.FileExtensions.FirstOrDefault())), "PNG", 720, 230);

            // upLoad reads the file back from NewBanner.FilePath, so NewBanner must be set before
            // this call.
            await this.upLoad();
            this.persistCurrentState();
        }
        catch (Exception ex)
        {
            PageLog.AddError(ex.Message, ex);

            await Shell.Current.DisplayAlert(
                Resources.Strings.Sentences.ErrorHasOccurred,
                ex.Message, Resources.Strings.Buttons.Ok);
        }
    }

    /// <summary>
    /// Uploads
    /// </summary>
    [RelayCommand]
    async Task Upload()
    {
        // Same flow as AddNewBanner, differing only in the alert text and in being exposed as a
        // command.
        try
        {
            var file = await Services.PickFileToOpenAsync(FileTypesTypes.Png);
            if (file == null)
            {
                return;
            }

            var addFileResult = await Services.AddFileToNotebook(file, KollectionSetBanners.Id);
            if (addFileResult == null)
            {
                await Shell.Current.DisplayAlert("File not found", "Put the file in the Notebook", "OK");
                return;
            }

            if (this.selectedKollectionSet == null)
            {
                this.selectedKollectionSet = new AdminKollectionSet(); // Set banner file name to display
                this.selectedKollectionSet.BannerDisplay = this.BannerImage.Source.ToString();
            }

            this.selectedKollectionSet.HasNewBanner = true;
            this.selectedKollectionSet.NewBanner = new BannerInfo(
                    string.Concat(addFileResult.FileName, addFileResult.FileExtensions.FirstOrDefault()),
                    Path.Combine(addFileResult.Dir, string.Concat(addFileResult.FileName,
                            addFileResult.FileExtensions.FirstOrDefault())), "PNG", 720, 230);

            await this.upLoad();
            this.persistCurrentState();
        }
        catch (Exception ex)
        {
            PageLog.AddError(ex.Message, ex);

            await Shell.Current.DisplayAlert(
                Resources.Strings.Sentences.ErrorHasOccurred,
                ex.Message, Resources.Strings.Buttons.Ok);
        }
    }

    /// <summary>
    /// DeleteBanner command.
    /// </summary>
    [RelayCommand]
    async Task DeleteBanner()
    {
        // The prompt is shown on the top page of the navigation stack, and the selection is only
        // checked after the user confirms.
        bool answer = await Shell.Current.Navigation.NavigationStack[^1].DisplayAlert(
            "Warning!", "This Banner will be deleted", "Proceed", "Cancel");

        if (!answer)
        {
            return;
        }

        if (this.selectedKollectionSet == null)
        {
            return;
        }

        // Dropping the new banner first lets the branches below decide between the stored banner
        // and the default one.
        this.selectedKollectionSet.HasNewBanner = false;
        this.selectedKollectionSet.NewBanner = null;
        // With no cached bytes for the stored banner the default is shown. With bytes and a banner
        // name, the name and bytes are restored while the image source is left as it is; otherwise
        // only the image is reset.
        var existing = ZendaviaCache.GetHeaderImageBytes(this.selectedKollectionSet.Banner);
        if (existing is not { Length: > 0 })
        {
            this.selectedKollectionSet.BannerDisplay = this.DefaultBanner;
            this.BannerImage.Source = this.DefaultBanner; // Set back to original
        }
        else if (!string.IsNullOrWhiteSpace(this.selectedKollectionSet.Banner))
        {
            this.selectedKollectionSet.BannerDisplay = this.selectedKollectionSet?.Banner;
            this.selectedKollectionSet.BannerBytes = existing; // restore original
        }
        else
        {
            this.BannerImage.Source = this.DefaultBanner; // Set back to original
        }

        this.persistCurrentState();
    }

    /// <summary>
    /// CopyLink command.
    /// </summary>
    [RelayCommand]
    void CopyLink()
    {
        // Nothing is copied without a selection or without banner display text, and the result of
        // TrySetText is not checked.
        if (this.selectedKollectionSet == null)
        {
            return;
        }

        if (string.IsNullOrEmpty(this.selectedKollectionSet?.BannerDisplay))
        {
            return;
        }

        ApplicationServices.Clipboard.TrySetText(this.selectedKollectionSet?.BannerDisplay);
    }

    /// <summary>
    /// Uploads
    /// </summary>
    async Task upLoad()
    {
        // Opens the file recorded in NewBanner; a null result shows an alert and skips the upload,
        // leaving HasNewBanner and NewBanner as the caller set them.
        var fileStreamResult = Services.OpenFileStream(
                this.selectedKollectionSet?.NewBanner?.FilePath, FileMode.Open);

        if (fileStreamResult == null)
        {
            await Shell.Current.DisplayAlert("File was not found!",
                "Re-upload a banner from the notebook.", "OK");
            return;
        }

        // The stream, name and extension come from the opened file, while the path passed on is
        // the full form of the recorded path; 720 and 230 go through as width and height.
        await UploadPicture(fileStreamResult.KollectionStreamer.FileStream,
                    fileStreamResult.Name, fileStreamResult.FileExtensions, 720, 230, Path.GetFullPath(this.selectedKollectionSet?.NewBanner?.FilePath));
    }

    /// <summary>
    /// UploadPicture
    /// </summary>
    async Task UploadPicture(Stream fileStream, string filename, string fileExtensions, int width, int height, string path)
    {
        if (this.selectedKollectionSet == null)
        {
            await Shell.Current.DisplayAlert("Oops", "Failed to get the selected kollection set.", "OK");
            return;
        }

        // Resizing uses a fixed 1800 by 1800 working size.
        int workingWidth = 1800;
        int workingHeight = 1800;
        var stream = await ImageServices.ResizeImageAsync(
            fileStream, workingWidth, workingHeight, true);
        // The resized stream is copied into memory so its bytes can be read more than once.
        var ms = new MemoryStream();
        await stream.CopyToAsync(ms);

        var kollectionSets = new List<AdminKollectionSet> { this.selectedKollectionSet };

        this.selectedKollectionSet.HasNewBanner = true;
        // The factory builds a new MemoryStream from a fresh array on each call, so the image can
        // load it again after an earlier stream is used up.
        this.BannerImage.Source = ImageSource.FromStream(() => new MemoryStream(ms.ToArray()));
        this.selectedKollectionSet.BannerBytes = ms.ToArray();
        // The display text is only the file name, e.g. a path ending in "banner.png" shows
        // "banner.png".
        this.selectedKollectionSet.BannerDisplay = Path.GetFileName(path);

        // The list holds only the selected set, so the loop calls BeforePropertyChange on that one
        // set before HasNewBanner is set again.
        foreach (var kollectionSet in kollectionSets)
        {
            kollectionSet.BeforePropertyChange();
            kollectionSet.HasNewBanner = true;
        }

        // The editable list and the JSON editor are replaced so they show only the selected set
        // with its new banner.
        this.EditableCollectionView.ItemsSource = kollectionSets;
        this.JsonEditor.Text = JsonConversions.SerializeObject(kollectionSets.First());
    }

    #endregion

    #region Cache

    /// <summary>
	/// Applies offline pending changes to loaded items.
	/// </summary>
	/// <param name="allItems">Items to update from pending changes.</param>
	void MakeOffLineChanges(IEnumerable<AdminKollectionSet> allItems)
    {
        // When an unsaved-changes file name is set, the pending list is replaced by the one read
        // from the device; a null read keeps the list already in memory.
        if (!string.IsNullOrEmpty(ZendaviaCache.Current?.UnsavedChangesFileName))
        {
            var result = readCacheFromDevice<List<PendingChange>>(ZendaviaCache.Current?.UnsavedChangesFileName);
            if (result != null)
            {
                ZendaviaCache.Current!.PendingChanges = result;
            }
        }

        // Without LastUpdatedItemProps nothing is replayed, even when pending changes were just
        // read from the device.
        var props = ZendaviaCache.Current?.LastUpdatedItemProps;
        if (props == null || ZendaviaCache.Current == null || ZendaviaCache.Current.PendingChanges == null)
        {
            return;
        }

        foreach (var pendingChange in ZendaviaCache.Current.PendingChanges)
        {
            // Changes with no property name, method None, or status Loaded are skipped, so a later
            // reload does not apply the same change twice.
            if (pendingChange.PropertyName == null
                || pendingChange.Method == ChangeMethod.None
                || pendingChange.Status == PendingChangeStatus.Loaded)
            {
                continue;
            }

            // Changes for sets not loaded yet are skipped and keep their status, so a later page
            // loaded by LoadMoreAsync can still pick them up.
            var kollectionSet = allItems.FirstOrDefault(ci => ci.Id == pendingChange.ItemId);
            if (kollectionSet == null)
            {
                continue;
            }

            // Names are matched after lowering, so "Name" and "name" hit the same case. Every case
            // acts only for Update and calls BeforePropertyChange before assigning.
            switch (pendingChange.PropertyName.ToLower())
            {
                case "id":
                    if (pendingChange.Method == ChangeMethod.Update)
                    {
                        kollectionSet.BeforePropertyChange();
                        kollectionSet.Id = pendingChange.RawValue?.ToString();
                    }

                    break;
                case "name":
                    if (pendingChange.Method == ChangeMethod.Update)
                    {
                        kollectionSet.BeforePropertyChange();
                        kollectionSet.Name = pendingChange.RawValue?.ToString();
                    }

                    break;
                case "platformlabel":
                    if (pendingChange.Method == ChangeMethod.Update)
                    {
                        kollectionSet.BeforePropertyChange();
                        kollectionSet.PlatformLabel = pendingChange.RawValue?.ToString();
                    }

                    break;
                case "backgroundcolorargb":
                    if (pendingChange.Method == ChangeMethod.Update)
                    {
                        kollectionSet.BeforePropertyChange();
                        // A value that parses as an invariant integer sets the numeric ARGB, e.g.
                        // "255"; anything else, such as "#FF0000", is written to the string form
                        // instead.
                        if (int.TryParse(pendingChange.RawValue?.ToString(),
                                System.Globalization.NumberStyles.Integer,
                                System.Globalization.CultureInfo.InvariantCulture, out var backgroundColorArgb))
                        {
                            kollectionSet.BackgroundColorArgb = backgroundColorArgb;
                        }
                        else
                        {
                            kollectionSet.BackgroundColorArgbAsString = pendingChange.RawValue?.ToString();
                        }
                    }

                    break;
                case "bannercolorargb":
                    if (pendingChange.Method == ChangeMethod.Update)
                    {
                        kollectionSet.BeforePropertyChange();
                        // Same parsing rule as the background color: an integer goes to the
                        // numeric value, anything else to the string form.
                        if (int.TryParse(pendingChange.RawValue?.ToString(),
                                System.Globalization.NumberStyles.Integer,
                                System.Globalization.CultureInfo.InvariantCulture, out var bannerColorArgb))
                        {
                            kollectionSet.BannerColorArgb = bannerColorArgb;
                        }
                        else
                        {
                            kollectionSet.BannerColorArgbAsString = pendingChange.RawValue?.ToString();
                        }
                    }

                    break;
                case "description":
                    if (pendingChange.Method == ChangeMethod.Update)
                    {
                        kollectionSet.BeforePropertyChange();
                        kollectionSet.Description = pendingChange.RawValue?.ToString();
                    }

                    break;
                case "startdatedate":
                    if (pendingChange.Method == ChangeMethod.Update)
                    {
                        kollectionSet.BeforePropertyChange();
                        // Parsed with the current culture; an unparsable date leaves the value
                        // unchanged, though BeforePropertyChange has already run.
                        if (DateTime.TryParse(pendingChange.RawValue?.ToString(), out var startDate))
                        {
                            kollectionSet.StartDateDate = startDate;
                        }
                    }

                    break;
                case "enddatedate":
                    if (pendingChange.Method == ChangeMethod.Update)
                    {
                        kollectionSet.BeforePropertyChange();
                        if (DateTime.TryParse(pendingChange.RawValue?.ToString(), out var endDate))
                        {
                            kollectionSet.EndDateDate = endDate;
                        }
                    }

                    break;
                case "startdatetime":
                    if (pendingChange.Method == ChangeMethod.Update)
                    {
                        kollectionSet.BeforePropertyChange();
                        // Times parse as a TimeSpan, e.g. "14:30" gives 14 hours 30 minutes; an
                        // unparsable value leaves the time as it was.
                        if (TimeSpan.TryParse(pendingChange.RawValue?.ToString(), out var startTime))
                        {
                            kollectionSet.StartDateTime = startTime;
                        }
                    }

                    break;
                case "enddatetime":
                    if (pendingChange.Method == ChangeMethod.Update)
                    {
                        kollectionSet.BeforePropertyChange();
                        if (TimeSpan.TryParse(pendingChange.RawValue?.ToString(), out var endTime))
                        {
                            kollectionSet.EndDateTime = endTime;
                        }
                    }

                    break;
                case "enabled":
                    if (pendingChange.Method == ChangeMethod.Update)
                    {
                        kollectionSet.BeforePropertyChange();
                        // bool.TryParse accepts "true" or "false" in any case; anything else
                        // leaves the flag unchanged.
                        if (bool.TryParse(pendingChange.RawValue?.ToString(), out var enabled))
                        {
                            kollectionSet.Enabled = enabled;
                        }
                    }

                    break;
                case "hasnewbanner":
                    if (pendingChange.Method == ChangeMethod.Update)
                    {
                        kollectionSet.BeforePropertyChange();
                        if (bool.TryParse(pendingChange.RawValue?.ToString(), out var hasNewBanner))
                        {
                            kollectionSet.HasNewBanner = hasNewBanner;
                        }
                    }

                    break;
                case "banner":
                    if (pendingChange.Method == ChangeMethod.Update)
                    {
                        kollectionSet.BeforePropertyChange();
                        // Only a RawValue that is already a BannerInfo is applied, and it becomes
                        // NewBanner, not Banner.
                        if (pendingChange.RawValue is BannerInfo banner)
                        {
                            kollectionSet.NewBanner = banner;
                        }
                    }

                    break;
                default:

                    break;
            }

            // Each change that reached a loaded set is marked Loaded after the switch, including
            // unknown property names and values that failed to parse, so it is not replayed again.
            kollectionSet.AddOriginal();
            pendingChange.Status = PendingChangeStatus.Loaded;
        }
    }

    #endregion
}
