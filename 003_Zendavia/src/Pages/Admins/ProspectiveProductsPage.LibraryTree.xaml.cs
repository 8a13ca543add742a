/*
 * Code-behind for an admin page that lists prospective products next to a library tree of folders
 * and apps. The constructor creates the command object, the feature list and the binding context.
 * Each Loaded event runs a refresh that fetches prospectives, apps with folder nodes, and sources
 * one after another, then passes them to Commands.ApplyData. A newer refresh cancels an older one
 * through a shared token source, and a cancelled refresh never applies its results. Tap,
 * selection, slider and toggle handlers turn UI events into calls on Commands.
 */
using System.Diagnostics;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Maui.Layouts;
using ValveKeyValue;
using Zendavia.Models.Admins;
using Zendavia.Services.Admins;
using Zendavia.Controls.Base;
using Zendavia.Controls.Layout;
using Microsoft.UI.Xaml.Navigation;
using Zendavia.Services.EventCaptcha;
using Zendavia.Services.Messaging;

namespace Zendavia.Pages.Admins;

public partial class ProspectiveProductsPage : CoreContentPage
{
    /// <summary>
    /// Pairs a value with the text shown for it; the health slider uses the double Value for the
    /// threshold and the Label for the caption.
    /// </summary>
    private sealed record DisplayOption<T>(T Value, string Label);

    // Unified list item model for library tree
    public sealed class LibraryTreeItem
    {
        /// <summary>
        /// One tree row that handlers treat as a folder when Folder is set and as an app when only
        /// App is set; a row with neither does nothing on tap. ToggleExpanded is fixed when the row
        /// is built.
        /// </summary>
        public LibraryTreeItem(string displayName, string? iconGlyph, bool isExpanded, Action toggleExpanded, LibraryFolderTreeNode? folder, AppListItem? app)
        {
            DisplayName = displayName;
            IconGlyph = iconGlyph;
            IsExpanded = isExpanded;
            ToggleExpanded = toggleExpanded;
            Folder = folder;
            App = app;
        }

        public string DisplayName { get; }
        public string? IconGlyph { get; }
        public bool IsExpanded { get; }
        public Action ToggleExpanded { get; }
        public LibraryFolderTreeNode? Folder { get; }
        public AppListItem? App { get; }
    }

    private readonly IProspectiveProductsService service;
    /// <summary>
    /// Guards the swap of refreshCts so that two refreshes starting together cannot both keep a
    /// live token source.
    /// </summary>
    private readonly Lock refreshLock = new Lock();
    private CancellationTokenSource? refreshCts;
    private bool suppressLibraryPickerSelectionChanged;
    /// <summary>
    /// While true, slider moves still update the caption but never push a new threshold to
    /// Commands.
    /// </summary>
    private bool suppressHealthThresholdUpdates;
    /// <summary>
    /// Built once in the constructor; when null or empty the slider handler changes nothing.
    /// </summary>
    private IReadOnlyList<DisplayOption<double>>? healthThresholdOptions;
    public Zendavia.Commands.Admins.ProspectiveProductsPageCommands? Commands { get; set; }

    public ProspectiveProductsPage(IProspectiveProductsService service)
    {
        this.service = service;
        this.CloseNavSearchOnDisappear = true; // Use NavSearch mode (invisible, doesn't block navbar)
        InitializeComponent();
        // The feature list and the binding context both read members of Commands, so it must be
        // assigned before them.
        Commands = new Zendavia.Commands.Admins.ProspectiveProductsPageCommands(this, service);
        this.healthThresholdOptions = BuildHealthThresholdOptions();
        // Create FeatureVM for FeatureDataGrid (main data table)
        this.FeatureVMList = new CoreFeatureVMList(
           onDelete: this.Commands.Delete,
           onSearch: (s) =>
           {
               this.SearchTerm = s;
           }
        );
        // The anonymous object copies the command references at this point, so bindings keep these
        // instances even if Commands is replaced later.
        this.BindingContext = new
        {
            BackCommand = this.Commands.Back,
            InteractiveCommand = this.Commands.Interactive,
            RefreshCommand = this.Commands.Refresh,
            AddPhysicalFolderCommand = this.Commands.AddPhysicalFolder,
            ToggleCreateVirtualFolderCommand = this.Commands.ToggleCreateVirtualFolder,
            ToggleMultiSelectModeCommand = this.Commands.ToggleMultiSelectMode,
            BeginRenameFolderCommand = this.Commands.BeginRenameFolder,
            DeleteFolderCommand = this.Commands.DeleteFolder,
            AssignSelectedToFolderCommand = this.Commands.AssignSelectedToFolder,
            ClearFolderAssignmentsCommand = this.Commands.ClearFolderAssignments,
            BeginAddSourceCommand = this.Commands.ToggleAddSource, // Toggles inline form
            SaveSourceCommand = this.Commands.SaveSource,
            CancelSourceEditCommand = this.Commands.CancelSourceEdit,
            BeginEditSourceCommand = this.Commands.BeginEditSource,
            DeleteSourceCommand = this.Commands.DeleteSource,
            RunSourceCommand = this.Commands.RunSource,
            SelectSourceCommand = this.Commands.SelectSource,
            RequestDeleteSourceCommand = this.Commands.RequestDeleteSource,
            CancelDeleteSourceCommand = this.Commands.CancelDeleteSource,
            CancelOutcomeEditCommand = this.Commands.CancelOutcomeEdit,
            FeatureVMList = this.FeatureVMList
        };
        // This runs on every Loaded event, not just the first; each run cancels the previous
        // refresh.
        this.Loaded += async (_, __) => await RefreshAsync();
        // Load saved body visibility state on initialization
        _ = LoadSavedBodyVisibilityAsync();
        // Note: NotesHtml will be loaded in NavigatedTo when SelectedProspective is available
    }

    /// <summary>
    /// Loads the stored notes for the selected prospective, then reloads its submissions whether or
    /// not the notes loaded.
    /// </summary>
    protected override async void OnNavigatedTo(NavigatedToEventArgs e)
    {
        base.OnNavigatedTo(e);

        // Load Notes HTML from database and extract text strings
        if (Commands?.SelectedProspective?.ProductId != null)
        {
            // Any failure in the fetch or in showing the editor is swallowed, and control falls
            // through to the submissions reload.
            try
            {
                var productResponse = await service.GetProspectiveByIdAsync(Commands.SelectedProspective.ProductId);
                // Only non-blank HTML replaces NotesHtml; otherwise the current notes stay and the
                // editor is not shown here.
                if (productResponse?.Product?.NotesHtml != null && !string.IsNullOrWhiteSpace(productResponse.Product.NotesHtml))
                {
                    NotesHtml = productResponse.Product.NotesHtml;
                    Commands.UpdateNotesText();
                    
                    // Show the editor after setting the initial text
                    await Task.Delay(50); // Small delay to ensure text is set
                    ShowNotesEditor();
                }
            }
            catch { }
        }
        
        // Ensure submissions are loaded - this is a backup in case SelectedProspective setter didn't trigger
        Commands?.LoadSelectedProspectiveSubmissions();
    }


    /// <summary>
    /// Folder rows toggle expansion; app rows go to SelectLibraryApp without the allowNavigate
    /// argument that OnLibraryAppTapped passes.
    /// </summary>
    private async void OnLibraryTreeTapped(object? sender, TappedEventArgs e)
    {
        if (sender is not VisualElement ve || ve.BindingContext is not LibraryTreeItem item)
        {
            return;
        }
        if (item.Folder is not null)
        {
            // Toggle expansion on tap
            item.ToggleExpanded?.Invoke();
        }
        else if (item.App is not null)
        {
            Commands?.SelectLibraryApp(item.App);
        }
    }

    // Single-click handler: selecting an app shouldn't navigate; double-click should.
    private void OnLibraryAppTapped(object? sender, TappedEventArgs e)
    {
        if (sender is not VisualElement ve || ve.BindingContext is not LibraryTreeItem item || item.App is null)
        {
            return;
        }

        // Passing allowNavigate as false lets a single click select an app without leaving the
        // page.
        Commands?.SelectLibraryApp(item.App, allowNavigate: false);
    }

    private async Task RefreshAsync()
    {
        // The persistent state is initialized once, before any data is loaded.
        if (!Commands.PagePersistentState.IsInitialized)
        {
            await Commands.InitializePersistentData();
        }

        CancellationToken refreshToken;

        // The old source is cancelled and disposed, and a new one is created under the lock, so a
        // refresh that is still running sees cancellation on its captured token.
        lock (refreshLock)
        {
            refreshCts?.Cancel();
            refreshCts?.Dispose();
            refreshCts = new CancellationTokenSource();
            refreshToken = refreshCts.Token;
        }

        (var prospectives, var apps, var folders, var sources) = await LoadDataAsync(refreshToken).ConfigureAwait(false);

        // A refresh that was superseded while loading drops its results, so older data cannot
        // overwrite the data of a newer refresh.
        if (refreshToken.IsCancellationRequested)
        {
            return;
        }

        Commands.ApplyData(prospectives, apps, folders, sources);
    }

    /// <summary>
    /// Prospectives are always fetched. Apps and sources are fetched only if the token is not yet
    /// cancelled, and anything skipped stays null. The token is not passed to the service, so
    /// cancellation is only checked between calls. For example, if cancelled after the first call,
    /// the result is (prospectives, null, null, null). Only OperationCanceledException is caught,
    /// returning an empty list and nulls; other exceptions reach the caller.
    /// </summary>
    private async Task<(IReadOnlyList<ProspectiveProduct> Prospectives, IReadOnlyList<AppListItem>? Apps, IReadOnlyList<LibraryFolderTreeNode>? Folders, IReadOnlyList<AdminExternalGameSource>? Sources)> LoadDataAsync(CancellationToken cancellationToken)
    {
        try
        {
            var prospectivesResponse = await service.GetProspectivesAsync(true).ConfigureAwait(false);
            var allProspectives = prospectivesResponse.Prospectives;
            Debug.WriteLine($"[ProspectiveProductsPage] GetProspectivesAsync: got {allProspectives.Count} prospectives");

            List<AppListItem>? appsResult = null;
            List<LibraryFolderTreeNode>? foldersResult = null;
            List<AdminExternalGameSource>? sourcesResult = null;

            if (!cancellationToken.IsCancellationRequested)
            {
                var appsResponse = await service.GetAvailableAppsAsync().ConfigureAwait(false);
                if (appsResponse is not null)
                {
                    // Apps and Nodes from one response fill both the app list and the folder list,
                    // so both stay null together when the response is null.
                    appsResult = appsResponse.Apps.ToList();
                    foldersResult = appsResponse.Nodes.ToList();
                }
            }

            if (!cancellationToken.IsCancellationRequested)
            {
                var sourcesResponse = await service.GetSourcesAsync().ConfigureAwait(false);
                if (sourcesResponse is not null)
                {
                    sourcesResult = sourcesResponse.Sources.ToList();
                }
            }

            return (allProspectives, appsResult, foldersResult, sourcesResult);
        }
        catch (OperationCanceledException)
        {
            return ([], null, null, null);
        }
    }

    /// <summary>
    /// Loads and restores the Information panel's body visibility state on initialization.
    /// </summary>
    private async Task LoadSavedBodyVisibilityAsync()
    {
        // Skipped when the popup is not yet created; the saved flag defaults to true, meaning the
        // body is visible.
        if (InformationPopup != null)
        {
            try
            {
                var prefs = Preferences.Default;
                var savedState = prefs.Get("LibraryExample_InformationBodyVisible", true); // Default: visible
                
                // Expanded and minimized are always set as opposites of the same stored flag.
                InformationPopup.IsExpandedState = savedState;
                InformationPopup.IsSDKMinimized = !savedState;
                
                // Awaiting a completed task does not yield, so the method finishes synchronously
                // within the constructor call.
                await Task.CompletedTask;
            }
            catch (Exception ex)
            {
                Debug.WriteLine($"Error loading body visibility state: {ex.Message}");
            }
        }
    }

    private void OnPreviewSelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        // Only a first selection made from an empty selection counts. For example, picking row A
        // from nothing selects its app, but moving from A to B is ignored.
        if (e.PreviousSelection.Count > 0)
        {
            return;
        }

        if (e.CurrentSelection.Count == 0)
        {
            return;
        }

        // Folder rows and rows without an app are ignored here.
        if (e.CurrentSelection[0] is LibraryTreeItem item && item.App is not null)
        {
            Commands?.SelectLibraryApp(item.App);
        }
    }

    private void OnRefreshFocusChanged(object? sender, FocusEventArgs e)
    {
        if (RefreshAppListButton is null)
        {
            return;
        }

        // A focused button gets 10 on every side; unfocused, the vertical padding drops to 5.
        if (e.IsFocused)
        {
            RefreshAppListButton.Padding = new Thickness(10);
        }
        else
        {
            RefreshAppListButton.Padding = new Thickness(10, 5, 10, 5);
        }
    }

    private void OnProspectiveHealthSliderValueChanged(object? sender, ValueChangedEventArgs e)
    {
        // The caption follows every slider move, including moves made while updates are
        // suppressed, so it always shows the snapped option's label.
        if (ProspectiveHealthMinimumLabel is not null && healthThresholdOptions is not null && healthThresholdOptions.Count > 0)
        {
            int snappedIndex = GetSnappedThresholdIndex(e.NewValue);
            DisplayOption<double> display = healthThresholdOptions[snappedIndex];
            ProspectiveHealthMinimumLabel.Text = display.Label;
        }

        if (suppressHealthThresholdUpdates)
        {
            return;
        }

        if (Commands is null || healthThresholdOptions is null || healthThresholdOptions.Count == 0)
        {
            return;
        }

        // The raw slider value is snapped to an option index, and that option's Value becomes the
        // threshold.
        int snappedIndexForUpdate = GetSnappedThresholdIndex(e.NewValue);
        DisplayOption<double> selectedOption = healthThresholdOptions[snappedIndexForUpdate];
        Commands.UpdateProspectiveHealthThreshold(selectedOption.Value);
    }

    private async void OnApprovalStatusToggleChanged(object? sender, EventArgs e)
    {
        if (Commands is null)
        {
            return;
        }

        // No lookup needed; the control reports the selected status directly.
        if (sender is not PillButtonState pill)
        {
            return;
        }

        // The pill control's SelectedValue is passed as is, without checking or mapping it here.
        await Commands.SetApprovalStatusSelectionFromValue(pill.SelectedValue);
    }

    /// <summary>
    /// Only clears the entry text, and only when Commands exists; with no Commands the typed name
    /// stays.
    /// </summary>
    private void OnPhysicalFolderNameEntered(object? sender, EventArgs e)
    {
        if (Commands is null)
        {
            return;
        }

        // Clear entry field
        if (AddPhysicalFolderEntry is not null)
        {
            AddPhysicalFolderEntry.Text = string.Empty;
        }
    }

    /// <summary>
    /// Same as the physical folder handler: clears the virtual folder entry only when Commands
    /// exists.
    /// </summary>
    private void OnVirtualFolderNameEntered(object? sender, EventArgs e)
    {
        if (Commands is null)
        {
            return;
        }

        // Clear entry field
        if (AddVirtualFolderEntry is not null)
        {
            AddVirtualFolderEntry.Text = string.Empty;
        }
    }

    private void OnCreateVirtualFolderCancelClicked(object? sender, EventArgs e)
    {
    }

    private void OnCreateVirtualFolderOverlayTapped(object? sender, TappedEventArgs e)
    {
    }
}
