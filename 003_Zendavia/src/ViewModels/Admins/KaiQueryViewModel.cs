/*
 * Drives an admin screen for KAI queries split into four lists (Plain, Image, Daily, Zendavia
 * Plus), each paged from the admin KAI service, plus an editable grid of rows for the list named
 * by ActiveList. Changing ActiveList cancels any pending reload and starts RefreshForActiveList,
 * which reloads the grid and then that type's list. Each grid row carries a PropertyChanged
 * handler that keeps enabled rows numbered 1..N as rows are enabled, disabled or moved. The shared
 * _suppressEnabledChanges flag stops the code's own SortOrder writes from re-entering that
 * handler. Grid edits stay local until Save sends the whole grid and uploads edited images, and
 * CancelEdit reverts them; the NewQuery* form fields feed CreateQuery and the image edit commands.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Models;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Models.Admins;
using Zendavia.Resources.Strings;
using Zendavia.ViewModels.Abstractions;
using Zendavia.Mvvm;
using Zendavia.Services.Admins;
using Microsoft.Extensions.Logging;
using OrganizationStrings = Zendavia.Resources.Strings.Strings;

namespace Zendavia.ViewModels.Admins;

/// <summary>
/// Manages KAI queries, including plain/image/daily/plus CRUD, sort ordering and enabled state.
/// </summary>
public partial class KaiQueryViewModel : ViewModelBase
{
    private IAdminService _adminService;
    private IAdminKaiService _kaiService;
    /// <summary>
    /// Source for the reload started by the latest ActiveList change. Each change replaces it and
    /// cancels the previous one, so a slow reload for an old list cannot overwrite the grid of the
    /// newly chosen list.
    /// </summary>
    private CancellationTokenSource? _refreshCts;

    /// <summary>
    /// Each list has its own filter with a page size of 12, so paging one list leaves the page
    /// position of the others untouched.
    /// </summary>
    [ObservableProperty]
    private PaginationFilter plainPaginationFilter = new()
    {
        PageSize = 12
    };

    [ObservableProperty]
    private PaginationFilter imagePaginationFilter = new()
    {
        PageSize = 12
    };

    [ObservableProperty]
    private PaginationFilter dailyPaginationFilter = new()
    {
        PageSize = 12
    };

    [ObservableProperty]
    private PaginationFilter zendaviaPlusPaginationFilter = new()
    {
        PageSize = 12
    };

    /// <summary>
    /// Pages the Daily queries on the past side of today, while DailyPaginationFilter pages the
    /// current side (see RefreshDaily).
    /// </summary>
    [ObservableProperty]
    private PaginationFilter pastDailyPaginationFilter = new()
    {
        PageSize = 12
    };

    /// <summary>
    /// These names are the same strings compared against ActiveList and passed to the service as
    /// the query type, so renaming one means changing every switch and comparison in this class
    /// too.
    /// </summary>
    [ObservableProperty]
    private ObservableCollection<string> queryTypes =
    [
        "Plain",
        "Image",
        "Daily",
        "Zendavia Plus"
    ];

    /// <summary>
    /// True while the grid holds unsaved edits; set by RecalculateEditing and cleared by
    /// RefreshEnabled.
    /// </summary>
    [ObservableProperty]
    private bool editing = false;

    /// <summary>
    /// Query loaded into the image edit form; null means no edit is open, which HasImage and
    /// QueryEditing report.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(HasImage))]
    [NotifyPropertyChangedFor(nameof(QueryEditing))]
    private AdminKaiQuery? activeQuery;

    [ObservableProperty]
    private string newQueryTitle = string.Empty;

    [ObservableProperty]
    private string newQueryString = string.Empty;

    [ObservableProperty]
    private string newQueryFileType = string.Empty;

    /// <summary>
    /// Full local path of the picked file; its bytes are read only when CreateQuery or
    /// SaveEditImage uploads it.
    /// </summary>
    [ObservableProperty]
    private string? newQueryImage;

    [ObservableProperty]
    private DateTime newQueryDate = DateTime.Today;

    /// <summary>
    /// Rows the admin is editing for ActiveList. Whenever the whole collection is swapped, handlers
    /// are detached from the old rows and attached to the new ones, so a row does not pile up
    /// subscriptions.
    /// </summary>
    [ObservableProperty]
    private ObservableCollection<AdminKaiQuery> enabledQueries = new();

    /// <summary>
    /// Tracked locally to suppress Enabled-property cascade when moving queries up/down.
    /// </summary>
    private bool _suppressEnabledChanges;

    [ObservableProperty]
    private ObservableCollection<AdminKaiQuery> plainQueries = new();

    [ObservableProperty]
    private ObservableCollection<AdminKaiQuery> imageQueries = new();

    [ObservableProperty]
    private ObservableCollection<AdminKaiQuery> pastDailyQueries = new();

    [ObservableProperty]
    private ObservableCollection<AdminKaiQuery> dailyQueries = new();

    [ObservableProperty]
    private ObservableCollection<AdminKaiQuery> zendaviaPlusQueries = new();

    /// <summary>
    /// Setting this raises the four *Active flags and, through OnActiveListChanged, starts a reload
    /// for the new list.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(PlainActive))]
    [NotifyPropertyChangedFor(nameof(ImageActive))]
    [NotifyPropertyChangedFor(nameof(DailyActive))]
    [NotifyPropertyChangedFor(nameof(ZendaviaPlusActive))]
    private string activeList = "Plain";

    public bool PlainActive
    {
        get { return ActiveList == "Plain"; }
    }

    public bool ImageActive
    {
        get { return ActiveList == "Image"; }
    }

    public bool DailyActive
    {
        get { return ActiveList == "Daily"; }
    }

    public bool ZendaviaPlusActive
    {
        get { return ActiveList == "Zendavia Plus"; }
    }

    public bool HasImage
    {
        get { return ActiveQuery is not null && !string.IsNullOrEmpty(ActiveQuery.Image); }
    }

    public bool QueryEditing
    {
        get { return ActiveQuery is not null; }
    }

    [RelayCommand]
    public void ImageQueryClicked(AdminKaiQuery query)
    {
        // Only the title and query text are copied into the form; NewQueryImage is left unchanged,
        // so SaveEditImage uploads an image only when a picked file is present.
        ActiveQuery = query;
        NewQueryTitle = ActiveQuery.Title;
        NewQueryString = ActiveQuery.Query;
    }

    [RelayCommand]
    async Task CancelEditImage()
    {
        // Clearing the form and reloading the grid drops both the open edit and Editing without
        // sending anything.
        RefreshNew();
        await RefreshEnabled();
    }

    [RelayCommand]
    async Task SaveEditImage()
    {
        if (ActiveQuery is null) return;

        ActiveQuery.Title = NewQueryTitle;
        ActiveQuery.Query = NewQueryString;

        // The text goes through the same batch update Save uses, as a one-row list; the image is
        // uploaded afterwards and only if the picked file still exists on disk, so a text-only
        // edit never sends image bytes.
        await _kaiService.UpdateKaiQueries([ActiveQuery]);

        if (NewQueryImage is not null && File.Exists(NewQueryImage))
        {
            var fileUpload = new FileUpload
            {
                File = File.ReadAllBytes(NewQueryImage),
                Type = NewQueryFileType
            };
            await _kaiService.UploadImage(ActiveQuery, fileUpload);
        }

        RefreshNew();
        await RefreshEnabled();
    }

    [RelayCommand]
    public async Task PickImage()
    {
        try
        {
            // Only WinUI file types are listed in the filter.
            FileResult? picked = await FilePicker.PickAsync(new PickOptions
            {
                PickerTitle = OrganizationStrings.Common_Actions_PickImage,
                FileTypes = new FilePickerFileType(new Dictionary<DevicePlatform, IEnumerable<string>>
                {
                    { DevicePlatform.WinUI, new[] { ".png", ".jpg", ".jpeg", ".gif", ".bmp" } }
                })
            });

            if (picked == null) return;

            // The content type is kept so the upload can send the MIME type alongside the bytes.
            NewQueryFileType = picked.ContentType;
            NewQueryImage = picked.FullPath;
        }
        catch (Exception)
        {
            // User cancelled or MAUI picker threw — leave preview unchanged.
        }
    }

    public KaiQueryViewModel(
        ViewModelDeps deps,
        IAdminService adminService,
        IAdminKaiService kaiService)
        : base(deps)
    {
        _adminService = adminService;
        _kaiService = kaiService;
    }

    public override async Task InitializeAsync()
    {
        // Only the Plain list is loaded at startup, matching the initial ActiveList of "Plain";
        // the other lists load when ActiveList changes to them.
        var queries = await _kaiService.GetKaiQueries(PlainPaginationFilter, "Plain");
        PlainQueries = new ObservableCollection<AdminKaiQuery>(queries);

        await RefreshEnabled();
    }

    #region Refreshers
    /// <summary>
    /// Replaces the grid for requestedList, or ActiveList when none is given. The "Daily" list gets
    /// an empty grid with no service call. For other lists, a cancelled token or an ActiveList that
    /// changed during the await makes the method return early, leaving the grid, Editing and the
    /// form as the newer reload sets them.
    /// </summary>
    public async Task RefreshEnabled(string? requestedList = null, CancellationToken ct = default)
    {
        var list = requestedList ?? ActiveList;

        if (list == "Daily")
        {
            DetachHandlers(EnabledQueries);
            EnabledQueries = new ObservableCollection<AdminKaiQuery>();
        }
        else
        {
            var enabled = await _kaiService.GetEnabledQueries(list);
            if (ct.IsCancellationRequested || ActiveList != list) return;

            DetachHandlers(EnabledQueries);
            EnabledQueries = new ObservableCollection<AdminKaiQuery>(enabled);

            // Rows with a null SortOrder sort last. Assign explicit 1..N values to
            // enforce a stable, gap-free ordering for the enabled list.
            _suppressEnabledChanges = true;
            try
            {
                // Worked example: enabled rows holding 3, null and 7 sort as 3, 7, null and become
                // 1, 2 and 3. Disabled rows keep their value.
                var orderedEnabled = EnabledQueries
                    .Where(q => q.Enabled)
                    .OrderBy(q => q.SortOrder ?? long.MaxValue)
                    .ToList();

                for (int i = 0; i < orderedEnabled.Count; i++)
                {
                    orderedEnabled[i].SortOrder = i + 1;
                }
            }
            finally
            {
                _suppressEnabledChanges = false;
            }

            // Clear dirty flags so the save step only sends real edits.
            foreach (var q in EnabledQueries)
            {
                q.AcceptChanges();
            }

            AttachHandlers(EnabledQueries);
        }

        // Reached only when the grid was actually replaced, so an abandoned reload leaves the
        // current edit state alone.
        Editing = false;
        ActiveQuery = null;

        RefreshNew();
    }

    /// <summary>
    /// Clears the image-preview form (NewQueryTitle/String/FileType/Image/Date) without touching saved queries.
    /// </summary>
    public void RefreshNew()
    {
        ActiveQuery = null;
        NewQueryTitle = string.Empty;
        NewQueryString = string.Empty;
        NewQueryFileType = string.Empty;
        NewQueryImage = null;
        NewQueryDate = DateTime.Today;
    }

    public async Task RefreshPlain()
    {
        var plain = await _kaiService.GetKaiQueries(PlainPaginationFilter, "Plain");
        PlainQueries = new ObservableCollection<AdminKaiQuery>(plain);
    }

    public async Task RefreshImage()
    {
        var image = await _kaiService.GetKaiQueries(ImagePaginationFilter, "Image");
        ImageQueries = new ObservableCollection<AdminKaiQuery>(image);
    }

    public async Task RefreshDaily()
    {
        // Today's UTC date is the lower bound for the current list and the upper bound for the
        // past list; which side today itself falls on is decided by the service.
        var today = DateTime.UtcNow.Date;
        var daily = await _kaiService.GetKaiQueries(DailyPaginationFilter, "Daily", today, null);
        DailyQueries = new ObservableCollection<AdminKaiQuery>(daily);

        daily = await _kaiService.GetKaiQueries(PastDailyPaginationFilter, "Daily", null, today);
        PastDailyQueries = new ObservableCollection<AdminKaiQuery>(daily);
    }

    public async Task RefreshZendaviaPlus()
    {
        var zendaviaPlus = await _kaiService.GetKaiQueries(ZendaviaPlusPaginationFilter, "Zendavia Plus");
        ZendaviaPlusQueries = new ObservableCollection<AdminKaiQuery>(zendaviaPlus);
    }
    #endregion

    #region Subscription handlers
    /// <summary>
    /// Runs in the background from OnActiveListChanged. The second check skips the list reload when
    /// the grid reload was cancelled or overtaken by another list change. An unknown list name
    /// reloads only the grid.
    /// </summary>
    private async Task RefreshForActiveList(string requestedList, CancellationToken ct)
    {
        await RefreshEnabled(requestedList, ct);
        if (ct.IsCancellationRequested || ActiveList != requestedList) return;

        switch (requestedList)
        {
            case "Plain":
                await RefreshPlain();
                break;
            case "Image":
                await RefreshImage();
                break;
            case "Daily":
                await RefreshDaily();
                break;
            case "Zendavia Plus":
                await RefreshZendaviaPlus();
                break;
        }
    }

    /// <summary>
    /// Handler on every grid row. Only a change to Enabled renumbers; any other property change
    /// just recomputes Editing. Example with enabled rows numbered 1..4: enabling a fifth row gives
    /// it 5, while disabling the row at 2 moves 3 and 4 down to 2 and 3 and sets its own value to
    /// 0. The flag is raised during these writes because they fire PropertyChanged on the same
    /// rows.
    /// </summary>
    private void EnabledQueriesChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (_suppressEnabledChanges || sender is not AdminKaiQuery query) return;

        if (e.PropertyName == nameof(AdminKaiQuery.Enabled))
        {
            _suppressEnabledChanges = true;
            try
            {
                if (query.Enabled)
                {
                    // Max over no rows, or only null values, gives null, so the first enabled row
                    // gets 1.
                    long maxExisting = EnabledQueries
                        .Where(q => q.Enabled && !ReferenceEquals(q, query))
                        .Max(q => q.SortOrder) ?? 0;
                    query.SortOrder = maxExisting + 1;
                }
                else
                {
                    var decrementTargets = EnabledQueries
                        .Where(q => q.Enabled && q.SortOrder > query.SortOrder)
                        .ToList();

                    foreach (var other in decrementTargets)
                    {
                        other.SortOrder = other.SortOrder - 1;
                    }

                    query.SortOrder = 0;
                }
            }
            finally
            {
                _suppressEnabledChanges = false;
            }

            // The resort is queued on the dispatcher instead of run inline, so the grid swap
            // happens after this notification returns; with no current Application it is skipped.
            Application.Current?.Dispatcher.Dispatch(() =>
            {
                ResortEnabled();
            });
        }

        RecalculateEditing();
    }
    
    /// <summary>
    /// Editing = any enabled query is dirty.
    /// </summary>
    private void RecalculateEditing()
    {
        // A row counts as edited when its tracked fields are dirty or its image was flagged as
        // edited.
        Editing = EnabledQueries.Any(q => q.IsDirty || q.ImageEdited);
    }

    /// <summary>
    /// Creates a new query from the NewQuery* form fields and adds it to the list for ActiveList.
    /// </summary>
    [RelayCommand]
    public async Task CreateQuery()
    {
        // Title and query text are always required, and an Image query also needs a picked file;
        // otherwise the command returns and keeps the form as is.
        if (string.IsNullOrEmpty(NewQueryString) || string.IsNullOrEmpty(NewQueryTitle) || (ActiveList == "Image" && string.IsNullOrEmpty(NewQueryImage)))
        {
            return;
        }

        // New queries start disabled with SortOrder 0, so they join no enabled ordering until
        // enabled in the grid. DailyDate is set only for Daily.
        var newQuery = new AdminKaiQuery
        {
            Title = NewQueryTitle,
            Query = NewQueryString,
            Image = ActiveList == "Image" ? NewQueryImage : null,
            Enabled = false,
            SortOrder = 0,
            DailyDate = ActiveList == "Daily" ? NewQueryDate.Date : null,
            Type = ActiveList
        };

        AdminKaiQuery created = await _kaiService.CreateQuery(newQuery);
        // An Id of 0 in the returned query is the only failure sign checked here; the form is kept
        // for another attempt.
        if (created.Id == 0)
        {
            Logger.LogWarning("CreateQuery failed for type {Type} ({Title}).", ActiveList, NewQueryTitle);
            return;
        }

        switch (ActiveList)
        {
            case "Plain":
                PlainQueries.Add(created);
                // After adding, the list is rebuilt sorted by Title as a new collection, so the
                // bound view reloads it.
                PlainQueries = new ObservableCollection<AdminKaiQuery>(PlainQueries.OrderBy(x => x.Title));
                break;

            case "Image":
                // The image bytes are uploaded against the query the service returned, after the
                // create call has succeeded.
                if (NewQueryImage is null) return;

                var upload = new FileUpload
                {
                    File = File.ReadAllBytes(NewQueryImage),
                    Type = NewQueryFileType
                };

                await _kaiService.UploadImage(created, upload);
                ImageQueries.Add(created);
                ImageQueries = new ObservableCollection<AdminKaiQuery>(ImageQueries.OrderBy(x => x.Title));
                break;

            case "Daily":
                var normalizedDate = created.DailyDate?.Date;
                // Routed by comparing with today's UTC date: a query dated today or later goes to
                // DailyQueries, an earlier or missing date to PastDailyQueries.
                bool isUpcoming = normalizedDate is not null && normalizedDate >= DateTime.UtcNow.Date;

                if (isUpcoming)
                {
                    DailyQueries.Add(created);
                    DailyQueries = new ObservableCollection<AdminKaiQuery>(DailyQueries.OrderBy(x => x.DailyDate));
                }
                else
                {
                    PastDailyQueries.Add(created);
                    PastDailyQueries = new ObservableCollection<AdminKaiQuery>(PastDailyQueries.OrderBy(x => x.DailyDate));
                }
                break;

            case "Zendavia Plus":
                ZendaviaPlusQueries.Add(created);
                ZendaviaPlusQueries = new ObservableCollection<AdminKaiQuery>(ZendaviaPlusQueries.OrderBy(x => x.Title));
                break;
        }

        NewQueryString = string.Empty;
        NewQueryTitle = string.Empty;
        NewQueryImage = null;
        NewQueryDate = DateTime.Today;
    }

    [RelayCommand]
    public void EditQuery(AdminKaiQuery query)
    {
        // Pulls a row into the grid for editing, and a row whose Id is already present is ignored.
        // A disabled row gets SortOrder 0, and AcceptChanges runs after that reset so it does not
        // count as an edit. The row is inserted first and then ResortEnabled places it by
        // SortOrder, so a disabled row at 0 sorts ahead of enabled rows numbered from 1.
        if (EnabledQueries.Any(q => q.Id == query.Id))
        {
            return;
        }

        if (!query.Enabled)
        {
            query.SortOrder = 0;
        }

        query.AcceptChanges();

        EnabledQueries.Insert(0, query);

        query.PropertyChanged += EnabledQueriesChanged;

        ResortEnabled();
    }

    [RelayCommand]
    public async Task DeleteQuery(AdminKaiQuery query)
    {
        // Only disabled queries can be deleted.
        if (query.Enabled)
        {
            return;
        }

        var existing = EnabledQueries.FirstOrDefault(q => q.Id == query.Id);
        if (existing is not null && (existing.IsDirty || existing.ImageEdited))
        {
            // User must cancel/save the pending edits before removing the row from the grid.
            return;
        }

        // The grid and list are changed only after the service reports success. List removal
        // targets the list of the current ActiveList by reference, and for Daily both the current
        // and past lists are tried.
        bool success = await _kaiService.DeleteQuery(query);
        
        if (success)
        {
            var found = EnabledQueries.FirstOrDefault(q => q.Id == query.Id);
            if (found is not null)
            {
                found.PropertyChanged -= EnabledQueriesChanged;
                EnabledQueries.Remove(found);
            }

            switch (ActiveList)
            {
                case "Plain":
                    PlainQueries.Remove(query);
                    break;
                case "Image":
                    ImageQueries.Remove(query);
                    break;
                case "Daily":
                    DailyQueries.Remove(query);
                    PastDailyQueries.Remove(query);
                    break;
                case "Zendavia Plus":
                    ZendaviaPlusQueries.Remove(query);
                    break;
            }

        }
    }

    /// <summary>
    /// Adds PropertyChanged cascade handlers to queries.
    /// </summary>
    private void AttachHandlers(IEnumerable<AdminKaiQuery> queries)
    {
        foreach (var q in queries)
        {
            // Every row in the grid is meant to carry exactly this one handler; pair each call
            // with DetachHandlers when the collection is swapped.
            q.PropertyChanged += EnabledQueriesChanged;
        }
    }

    /// <summary>
    /// Removes PropertyChanged handlers before grid reload so orphaned handlers don't mutate sortOrder.
    /// </summary>
    private void DetachHandlers(IEnumerable<AdminKaiQuery> queries)
    {
        foreach (var q in queries)
        {
            q.PropertyChanged -= EnabledQueriesChanged;
        }
    }

    private void ResortEnabled()
    {
        // OrderBy is stable, so rows with equal SortOrder keep their current relative order.
        // Disabled rows at 0 come first and rows with no value sort last.
        var sorted = EnabledQueries
            .OrderBy(q => q.SortOrder ?? long.MaxValue)
            .ToList();

        DetachHandlers(EnabledQueries);
        EnabledQueries = new ObservableCollection<AdminKaiQuery>(sorted);
        AttachHandlers(EnabledQueries);
    }

    [RelayCommand]
    public void SortOrderUp(AdminKaiQuery query)
    {
        // An offset of +1 moves the row one place later in the ordering, so its SortOrder rises by
        // one.
        MoveEnabled(query, +1);
    }

    [RelayCommand]
    public void SortOrderDown(AdminKaiQuery query)
    {
        // An offset of -1 moves the row one place earlier, so its SortOrder falls by one.
        MoveEnabled(query, -1);
    }

    /// <summary>
    /// Moves an enabled row one step and renumbers every enabled row 1..N. Example: A=1, B=2, C=3
    /// and B with +1 gives A, C, B, so C becomes 2 and B becomes 3. Disabled rows, rows not in the
    /// grid and moves past either end do nothing.
    /// </summary>
    private void MoveEnabled(AdminKaiQuery query, int offset)
    {
        if (!query.Enabled)
        {
            return;
        }

        var orderedEnabled = EnabledQueries
            .Where(q => q.Enabled)
            .OrderBy(q => q.SortOrder ?? long.MaxValue)
            .ToList();

        int currentIndex = orderedEnabled.IndexOf(query);
        int newIndex = currentIndex + offset;

        if (currentIndex < 0 || newIndex < 0 || newIndex >= orderedEnabled.Count)
        {
            return;
        }

        orderedEnabled.RemoveAt(currentIndex);
        orderedEnabled.Insert(newIndex, query);

        _suppressEnabledChanges = true;
        try
        {
            for (int i = 0; i < orderedEnabled.Count; i++)
            {
                orderedEnabled[i].SortOrder = i + 1;
            }
        }
        finally
        {
            _suppressEnabledChanges = false;
        }

        // The renumbering ran with the handler suppressed, so the resort and the Editing update
        // are done here instead.
        ResortEnabled();
        RecalculateEditing();
    }

    [RelayCommand]
    public async Task CancelEdit()
    {
        // Revert in-place edits without triggering the sort-order cascade.
        _suppressEnabledChanges = true;
        try
        {
            // Each row is reverted in place before the grid and list are reloaded from the
            // service.
            foreach (var query in EnabledQueries)
            {
                query.RejectChanges();
            }
        }
        finally
        {
            _suppressEnabledChanges = false;
        }

        await RefreshEnabled();
        await Refresh();
    }

    [RelayCommand]
    public async Task Save()
    {
        // Only the Zendavia Plus list caps the number of enabled rows.
        var hasLimits = ActiveList == "Zendavia Plus";

        if (hasLimits)
        {
            var enabledCount = EnabledQueries.Count(q => q.Enabled);
            // Save is refused with more than six enabled Zendavia Plus rows; nothing is sent and
            // the edits stay in the grid.
            if (enabledCount > 6)
            {
                Logger.LogWarning("Save blocked: {Count} enabled ZendaviaPlus queries exceeds the maximum of {Max}.", enabledCount, 6);
                return;
            }
        }

        // The whole grid is sent, clean rows included, in a single update call.
        List<AdminKaiQuery> toSave = EnabledQueries.ToList();
        var success = await _kaiService.UpdateKaiQueries(toSave);
        if (!success)
        {
            Logger.LogWarning("Failed to save {Count} {Type} queries; edits retained. Ids: {Ids}",
                toSave.Count, ActiveList, string.Join(",", toSave.Select(q => q.Id)));
            return;
        }

        // Upload edited images per row. Per-query failures skip the clean flip
        // so the row stays ImageEdited and can be saved again.
        List<AdminKaiQuery> imageFailures = new();
        if (ActiveList == "Image")
        {
            foreach (var query in toSave.Where(q => q.ImageEdited))
            {
                if (string.IsNullOrEmpty(query.Image) || !File.Exists(query.Image))
                {
                    Logger.LogWarning("Skipping image upload for query {QueryId}: file missing at {Path}", query.Id, query.Image);
                    imageFailures.Add(query);
                    continue;
                }

                var fileUpload = new FileUpload
                {
                    File = File.ReadAllBytes(query.Image),
                    Type = query.FileType
                };
                // A null result from the upload counts as a failure for that row.
                var result = await _kaiService.UploadImage(query, fileUpload);
                if (result is null)
                {
                    Logger.LogWarning("Image upload failed for query {QueryId} ({Title}).", query.Id, query.Title);
                    imageFailures.Add(query);
                }
            }
        }

        // Rows whose image upload failed keep their dirty and ImageEdited state, so the next Save
        // sends them again.
        foreach (var query in toSave.Where(q => !imageFailures.Contains(q)))
        {
            query.ImageEdited = false;
            query.AcceptChanges();
        }

        // RecalculateEditing instead of Editing = false so failed image uploads keep Editing
        // set and the save-bar remains visible for retry.
        RecalculateEditing();

        if (imageFailures.Count > 0)
            return;

        // A full reload of the list and grid happens only when every image upload succeeded;
        // otherwise the grid is kept as is for a retry.
        await Refresh();
        await RefreshEnabled();

    }

    [RelayCommand]
    async Task Refresh()
    {
        // Reloads only the list for ActiveList; Daily reloads both its current and past lists,
        // while the grid is left alone.
        switch (ActiveList)
        {
            case "Plain":
                var plain = await _kaiService.GetKaiQueries(PlainPaginationFilter, "Plain");
                PlainQueries = new ObservableCollection<AdminKaiQuery>(plain);
                break;
            case "Image":
                var image = await _kaiService.GetKaiQueries(ImagePaginationFilter, "Image");
                ImageQueries = new ObservableCollection<AdminKaiQuery>(image);
                break;
            case "Daily":
                await RefreshDaily();
                break;
            case "Zendavia Plus":
                var zendaviaPlus = await _kaiService.GetKaiQueries(ZendaviaPlusPaginationFilter, "Zendavia Plus");
                ZendaviaPlusQueries = new ObservableCollection<AdminKaiQuery>(zendaviaPlus);
                break;
        }
    }

    [RelayCommand]
    async Task RefreshPast()
    {
        // Reloads only the past Daily list, for paging it without touching the current list.
        var today = DateTime.UtcNow.Date;
        var pastDaily = await _kaiService.GetKaiQueries(PastDailyPaginationFilter, "Daily", null, today);
        PastDailyQueries = new ObservableCollection<AdminKaiQuery>(pastDaily);
    }


    protected override void Dispose(bool disposing)
    {
        // Cancels any background reload and detaches the grid handlers, so rows that outlive this
        // view model no longer call into it.
        if (disposing)
        {
            _refreshCts?.Cancel();
            _refreshCts?.Dispose();
            _refreshCts = null;

            DetachHandlers(EnabledQueries);
        }
        base.Dispose(disposing);
    }

    partial void OnActiveListChanged(string value)
    {
        // The new source is stored before the old one is cancelled, so a superseded reload sees
        // both its token cancelled and ActiveList changed. The reload runs without being awaited.
        var cts = _refreshCts;
        _refreshCts = new CancellationTokenSource();

        cts?.Cancel();
        cts?.Dispose();

        _ = RefreshForActiveList(value, _refreshCts.Token);
    }
    #endregion
}
