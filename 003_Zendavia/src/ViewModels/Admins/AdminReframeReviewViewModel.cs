/*
 * Drives an admin review screen that pages through reframed renders, filtered by queue state and
 * hold, and acts on the selected one through IAdminReframeService. Changing a filter reloads from
 * page 1. Verdict and hold commands go through ApplyAsync, which calls the service and then
 * reloads the current page with the same render reselected. IsLoading is the shared busy flag, and
 * the generated notifications re-evaluate each command's CanExecute when it flips. Selecting a
 * render clears the per-render inputs and picks a default playback.
 */
using System.Collections.ObjectModel;
using System.Text.Json;
using AsyncAwaitBestPractices;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Mvvm;
using Zendavia.Services.Admins;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Admins.Reframe;
using Zendavia.Shared.Enums;
using Zendavia.ViewModels.Abstractions;
using Microsoft.Extensions.Logging;

namespace Zendavia.ViewModels.Admins;

/// <summary>Review and publishing control for reframed source renders.</summary>
public partial class AdminReframeReviewViewModel : ViewModelBase
{
    /// <summary>
    /// Sentinel filter value; GetPageAsync sends it to the service as a null hold, meaning no hold
    /// filtering.
    /// </summary>
    private const string _anyHold = "any";
    private const string _verticalRendition = "9x16";
    private const string _sideBySideRendition = "sbs";
    /// <summary>
    /// Not a rendition key: UrlFor maps it to the source's current trailer URL instead of a
    /// Renditions entry.
    /// </summary>
    private const string _sourceTrailer = "source";
    private const int _pageSize = 25;

    private static readonly JsonSerializerOptions _indented = new() { WriteIndented = true };
    private readonly IAdminReframeService _reframeService;

    public IReadOnlyList<ReframeQueueState> States { get; } = Enum.GetValues<ReframeQueueState>();
    /// <summary>
    /// Filter choices include the "any" sentinel, while Holds lists only the values SetHold can
    /// actually apply.
    /// </summary>
    public IReadOnlyList<string> HoldFilters { get; } = [_anyHold, "needs-new-source", "needs-reviewed-cut"];
    public IReadOnlyList<string> Holds { get; } = ["needs-new-source", "needs-reviewed-cut"];

    [ObservableProperty] private ReframeQueueState selectedState;
    [ObservableProperty] private string selectedHoldFilter = _anyHold;
    [ObservableProperty] private ObservableCollection<AdminReframeRenderDto> renders = new();
    /// <summary>
    /// A new selection recomputes every derived text and URL property and rechecks each per-render
    /// command.
    /// </summary>
    [ObservableProperty, NotifyPropertyChangedFor(nameof(HasSelection)), NotifyPropertyChangedFor(nameof(PlaybackUrl)), NotifyPropertyChangedFor(nameof(SegmentText)), NotifyPropertyChangedFor(nameof(GatesText)), NotifyPropertyChangedFor(nameof(HeldReasonsText)), NotifyCanExecuteChangedFor(nameof(ApproveCommand)), NotifyCanExecuteChangedFor(nameof(RejectCommand)), NotifyCanExecuteChangedFor(nameof(PullCommand)), NotifyCanExecuteChangedFor(nameof(SetHoldCommand)), NotifyCanExecuteChangedFor(nameof(ClearHoldCommand)), NotifyCanExecuteChangedFor(nameof(ShowPlaybackCommand))] private AdminReframeRenderDto? selectedRender;
    [ObservableProperty, NotifyPropertyChangedFor(nameof(PlaybackUrl))] private string selectedPlayback = _verticalRendition;
    [ObservableProperty, NotifyCanExecuteChangedFor(nameof(PreviousPageCommand)), NotifyCanExecuteChangedFor(nameof(NextPageCommand))] private int page = 1;
    [ObservableProperty, NotifyCanExecuteChangedFor(nameof(NextPageCommand))] private int totalPages;
    [ObservableProperty] private int totalCount;
    [ObservableProperty, NotifyCanExecuteChangedFor(nameof(RejectCommand)), NotifyCanExecuteChangedFor(nameof(PullCommand))] private string note = string.Empty;
    [ObservableProperty, NotifyCanExecuteChangedFor(nameof(SetHoldCommand))] private string? holdToSet;
    [ObservableProperty] private string holdReason = string.Empty;
    [ObservableProperty] private string? statusMessage;
    /// <summary>
    /// Flipping the busy flag rechecks every command except ShowPlayback, which depends only on the
    /// selection and rendition URLs.
    /// </summary>
    [ObservableProperty, NotifyCanExecuteChangedFor(nameof(RefreshCommand)), NotifyCanExecuteChangedFor(nameof(PreviousPageCommand)), NotifyCanExecuteChangedFor(nameof(NextPageCommand)), NotifyCanExecuteChangedFor(nameof(ApproveCommand)), NotifyCanExecuteChangedFor(nameof(RejectCommand)), NotifyCanExecuteChangedFor(nameof(PullCommand)), NotifyCanExecuteChangedFor(nameof(SetHoldCommand)), NotifyCanExecuteChangedFor(nameof(ClearHoldCommand))] private bool isLoading;

    public AdminReframeReviewViewModel(ViewModelDeps deps, IAdminReframeService reframeService) : base(deps)
    {
        _reframeService = reframeService;
    }

    public bool HasSelection => SelectedRender != null;
    public string? PlaybackUrl => UrlFor(SelectedPlayback);
    public string SegmentText => MetricsFragment("segment");
    public string GatesText => MetricsFragment("qa", "gates");
    public string HeldReasonsText => MetricsFragment("held", "reasons");

    public override Task InitializeAsync() => LoadAsync();

    /// <summary>
    /// Filter changes always restart at page 1, because the old page number may not exist under the
    /// new filter.
    /// </summary>
    partial void OnSelectedStateChanged(ReframeQueueState value) => ReloadFromFirstPage();

    partial void OnSelectedHoldFilterChanged(string value) => ReloadFromFirstPage();

    partial void OnSelectedRenderChanged(AdminReframeRenderDto? value)
    {
        StatusMessage = null;
        Note = string.Empty;
        HoldToSet = null;
        HoldReason = string.Empty;
        // Prefers the side-by-side rendition when present, otherwise falls back to 9x16 even if
        // that key is absent, in which case PlaybackUrl is null.
        SelectedPlayback = value?.Renditions.ContainsKey(_sideBySideRendition) == true ? _sideBySideRendition : _verticalRendition;
    }

    [RelayCommand(CanExecute = nameof(CanShowPlayback))]
    private void ShowPlayback(string playback) => SelectedPlayback = playback;

    /// <summary>
    /// Passes the current id so the same render stays selected if it is still on the reloaded page.
    /// </summary>
    [RelayCommand(CanExecute = nameof(IsIdle))]
    private Task Refresh() => LoadAsync(selectRenderId: SelectedRender?.Id);

    [RelayCommand(CanExecute = nameof(CanGoToPreviousPage))]
    private Task PreviousPage() => LoadAsync(page: Page - 1);

    [RelayCommand(CanExecute = nameof(CanGoToNextPage))]
    private Task NextPage() => LoadAsync(page: Page + 1);

    [RelayCommand(CanExecute = nameof(CanAct))]
    private Task Approve() => DecideAsync(ReframeVerdict.Approved);

    [RelayCommand(CanExecute = nameof(CanDecideWithNote))]
    private Task Reject() => DecideAsync(ReframeVerdict.Rejected);

    [RelayCommand(CanExecute = nameof(CanDecideWithNote))]
    private Task Pull() => DecideAsync(ReframeVerdict.Pulled);

    [RelayCommand(CanExecute = nameof(CanSetHold))]
    private Task SetHold() => ApplyAsync(render => _reframeService.SetHoldAsync(render.Source.Id, HoldToSet,
        string.IsNullOrWhiteSpace(HoldReason) ? null : HoldReason));

    /// <summary>
    /// Clearing is the same service call with both hold and reason null.
    /// </summary>
    [RelayCommand(CanExecute = nameof(CanClearHold))]
    private Task ClearHold() => ApplyAsync(render => _reframeService.SetHoldAsync(render.Source.Id, null, null));

    private bool IsIdle() => !IsLoading;

    private bool CanAct() => IsIdle() && HasSelection;

    private bool CanGoToPreviousPage() => IsIdle() && Page > 1;

    private bool CanGoToNextPage() => IsIdle() && Page < TotalPages;

    private bool CanDecideWithNote() => CanAct() && !string.IsNullOrWhiteSpace(Note);

    private bool CanSetHold() => CanAct() && HoldToSet != null;

    /// <summary>
    /// Also false with no selection, since the null-conditional yields null.
    /// </summary>
    private bool CanClearHold() => IsIdle() && SelectedRender?.Source.Hold != null;

    /// <summary>
    /// Playback buttons are only enabled for keys that resolve to a URL on the current selection.
    /// </summary>
    private bool CanShowPlayback(string? playback) => playback != null && UrlFor(playback) != null;

    private string? UrlFor(string? playback) => playback switch
    {
        _sourceTrailer => SelectedRender?.Source.CurrentTrailerUrl,
        _ => SelectedRender?.Renditions.GetValueOrDefault(playback!),
    };

    private Task DecideAsync(ReframeVerdict verdict) => ApplyAsync(render => _reframeService.DecideAsync(render.Id, verdict,
        string.IsNullOrWhiteSpace(Note) ? null : Note));

    private async Task ApplyAsync(Func<AdminReframeRenderDto, Task<AdminReframeActionResult>> action)
    {
        // Captured before awaiting because the reload replaces SelectedRender.
        var render = SelectedRender;
        if (render is null) return;

        IsLoading = true;
        try
        {
            var result = await action(render);
            // On a service-reported error the page is not reloaded, so the selection and typed
            // note stay in place for retry.
            if (result.Error != null)
            {
                StatusMessage = result.Error;
                return;
            }
            // Reloads with the acted-on id; if the render no longer matches the state filter it is
            // gone from the page and the first item is selected instead.
            await LoadAsync(selectRenderId: render.Id);
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Failed to update reframe render {RenderId}", render.Id);
            StatusMessage = "The request failed. Refresh and try again.";
        }
        finally
        {
            IsLoading = false;
        }
    }

    /// <summary>
    /// Exceptions from the fire-and-forget task are logged rather than lost.
    /// </summary>
    private void ReloadFromFirstPage() => LoadAsync(page: 1)
        .SafeFireAndForget(ex => Logger.LogError(ex, "Failed to load the reframe review queue"));

    private async Task LoadAsync(long? selectRenderId = null, int? page = null)
    {
        IsLoading = true;
        StatusMessage = null;
        try
        {
            // A null page argument keeps the current Page.
            var result = await GetPageAsync(page ?? Page);
            // Clamp past a shrunken result set instead of leaving the admin on an empty page.
            if (result is { Items.Count: 0, TotalPages: > 0 } && result.Page > result.TotalPages)
            {
                // Example: on page 4 when the last item there was approved and TotalPages dropped
                // to 3, this refetches page 3.
                result = await GetPageAsync(result.TotalPages);
            }
            // Covers a null from either the first fetch or the clamped refetch.
            if (result is null)
            {
                StatusMessage = "The review queue could not be loaded.";
                return;
            }

            // The collection is replaced rather than mutated, so the Renders property change is
            // what refreshes the list.
            Renders = new ObservableCollection<AdminReframeRenderDto>(result.Items);
            // Page comes from the server response, so a clamped page is reflected in the pager.
            Page = result.Page;
            TotalPages = result.TotalPages;
            TotalCount = result.TotalCount;
            // Falls back to the first item, or to null when the page is empty, which disables all
            // per-render actions.
            SelectedRender = Renders.FirstOrDefault(r => r.Id == selectRenderId) ?? Renders.FirstOrDefault();
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Failed to load the reframe review queue");
            StatusMessage = "The review queue could not be loaded.";
        }
        finally
        {
            IsLoading = false;
        }
    }

    /// <summary>
    /// Builds the query from the current filters on each call, so the clamp refetch uses the same
    /// state and hold.
    /// </summary>
    private Task<PaginationDto<AdminReframeRenderDto>?> GetPageAsync(int page) => _reframeService.GetRendersAsync(new ReframeQueueQuery
    {
        State = SelectedState,
        Hold = SelectedHoldFilter == _anyHold ? null : SelectedHoldFilter,
        Page = page,
        PageSize = _pageSize,
    });

    /// <summary>
    /// Walks a property path through the render's Metrics JSON and returns that node as indented
    /// JSON, e.g. ("qa", "gates") yields metrics.qa.gates.
    /// </summary>
    private string MetricsFragment(params string[] path)
    {
        if (SelectedRender is null) return string.Empty;

        var element = SelectedRender.Metrics;
        foreach (var segment in path)
        {
            // Any step that hits a non-object or a missing property yields an empty string instead
            // of throwing; element is overwritten with each child as the walk descends.
            if (element.ValueKind != JsonValueKind.Object || !element.TryGetProperty(segment, out element)) return string.Empty;
        }

        // JSON null or an undefined element shows as empty; any other value, including a plain
        // string, is serialized as JSON.
        return element.ValueKind is JsonValueKind.Null or JsonValueKind.Undefined
            ? string.Empty
            : JsonSerializer.Serialize(element, _indented);
    }
}
