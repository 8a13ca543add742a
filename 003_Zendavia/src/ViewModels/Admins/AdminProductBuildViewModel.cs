/*
 * Drives an admin page that moves through four panels: games, the product builds of one game, an
 * upload form and a processing view. Typing in the game search box resets the game paging filter
 * and reloads the game list. Choosing a game switches to its builds and loads them with a fresh
 * filter. The upload form collects a version, a folder and an executable that must sit inside that
 * folder. ConfirmUpload then creates a new build or uploads to the selected build, and afterwards
 * returns to the build list and reloads it.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Maui.Storage;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Models;
using Zendavia.Models.Admins;
using Zendavia.Mvvm;
using Zendavia.Services;
using Zendavia.Services.Admins;
using Zendavia.ViewModels.Abstractions;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Storage;

namespace Zendavia.ViewModels.Admins;

public partial class AdminProductBuildViewModel : ViewModelBase
{
    private readonly IAdminGameService _adminGameService;
    private readonly IAdminProductBuildService _adminProductBuildService;
    private readonly ITransferService _transferService;
    private readonly IAlertService _alertService;

    /// <summary>
    /// Picks which panel the page shows, and the four IsFocus flags are computed from it.
    /// </summary>
    public enum PageFocus
    {
        Games,
        ProductBuilds,
        Uploads,
        Processing
    }

    /// <summary>
    /// Setting Focus also raises change notifications for all four IsFocus flags, so bindings to
    /// them update together.
    /// </summary>
    [ObservableProperty] [NotifyPropertyChangedFor(nameof(IsFocusGames), nameof(IsFocusProductBuilds), nameof(IsFocusUploads), nameof(IsFocusProcessing))]
    private PageFocus focus;

    public bool IsFocusGames => Focus == PageFocus.Games;
    public bool IsFocusProductBuilds => Focus == PageFocus.ProductBuilds;
    public bool IsFocusUploads => Focus == PageFocus.Uploads;
    public bool IsFocusProcessing => Focus == PageFocus.Processing;

    /// <summary>
    /// The refresh methods replace these collections with new instances instead of changing them in
    /// place, so the property change notification is what updates the lists.
    /// </summary>
    [ObservableProperty] private ObservableCollection<AdminGame> games = [];
    [ObservableProperty] private ObservableCollection<AdminProductBuild> productBuilds = [];

    /// <summary>
    /// Each fetch receives the current filter and stores the one the service returns. A new search
    /// term or a different game sets the filter to null first.
    /// </summary>
    [ObservableProperty] private PaginationFilter? gameFilter;
    [ObservableProperty] private PaginationFilter? productBuildFilter;

    [ObservableProperty] private string gameNameSearch = String.Empty;

    [ObservableProperty] private AdminGame? selectedGame;
    [ObservableProperty] [NotifyPropertyChangedFor(nameof(HasSelectedProductBuild))]
    private AdminProductBuild? selectedProductBuild;
    public bool HasSelectedProductBuild => SelectedProductBuild != null;

    // Uploads

    [ObservableProperty] [NotifyPropertyChangedFor(nameof(CanUpload))]
    private string? version;
    [ObservableProperty] [NotifyPropertyChangedFor(nameof(CanUpload))]
    private string? directoryPath;
    [ObservableProperty] [NotifyPropertyChangedFor(nameof(CanUpload))]
    private string? executablePath;

    /// <summary>
    /// Empty paths pass this check, but ConfirmUpload rejects them. With Version "" the result is
    /// false even when both paths are set.
    /// </summary>
    public bool CanUpload =>
        DirectoryPath is not null &&
        ExecutablePath is not null &&
        !String.IsNullOrEmpty(Version);

    public AdminProductBuildViewModel(
        ViewModelDeps deps,
        IAdminGameService gameService, 
        IAdminProductBuildService adminProductBuildService,
        ITransferService transferService, 
        IAlertService alertService
    )
        : base(deps)
    {
        _adminGameService = gameService;
        _adminProductBuildService = adminProductBuildService;
        _transferService = transferService;
        _alertService = alertService;
    }

    #region routing
    [RelayCommand]
    private async Task SelectGame(AdminGame game)
    {
        // ProductBuildFilter is cleared so that paging from the previous game's builds is not sent
        // with the new game's id.
        SelectedGame = game;
        Focus = PageFocus.ProductBuilds;
        ProductBuildFilter = null;
        await RefreshProductBuilds();
    }

    [RelayCommand]
    private void SelectProductBuild(AdminProductBuild productBuild)
    {
        SelectedProductBuild = productBuild;
    }
    #endregion

    #region data
    [RelayCommand]
    private async Task RefreshGames()
    {
        if (GameNameSearch is null) return;

        // The selection is cleared before the await, so nothing stays selected while the new list
        // loads.
        SelectedGame = null;
        // The term is captured before the await and compared afterwards. If typing "ab" starts two
        // fetches and the "a" fetch finishes last, its results are discarded.
        var search = GameNameSearch;
        var (games, filter) = await _adminGameService.GetProductsWithZendaviaExternalProducts(search, GameFilter);
        // A reply for a term that is no longer in the search box is dropped.
        if (search != GameNameSearch) return;
        GameFilter = filter;
        Games = new(games);
    }

    [RelayCommand]
    private async Task RefreshProductBuilds()
    {
        // Must have a selected product
        if (SelectedGame is null) return;

        SelectedProductBuild = null;
        (var productBuilds, ProductBuildFilter) = await _adminProductBuildService.GetAllForProduct(SelectedGame.Id, ProductBuildFilter);
        ProductBuilds = new(productBuilds);
    }
    #endregion

    /// <inheritdoc/>
    public async Task OnNavigatedTo()
    {
        // Only the Games and ProductBuilds panels reload on navigation. The upload and processing
        // panels keep their state.
        if (Focus == PageFocus.Games)
        {
            await RefreshGames();
        }
        else if (Focus == PageFocus.ProductBuilds)
        {
            await RefreshProductBuilds();
        }
    }

    #region Product Build Actions
    [RelayCommand]
    private void BackFromProductBuilds()
    {
        // Both selections are cleared, but the game list is not fetched again here.
        Focus = PageFocus.Games;
        SelectedProductBuild = null;
        SelectedGame = null;
    }
    #endregion
    #region Product Build Select Actions
    [RelayCommand]
    private void BackFromProductBuildSelect()
    {
        SelectedProductBuild = null;
    }

    [RelayCommand]
    private async Task BackFromProductBuildSelectAndRefresh()
    {
        BackFromProductBuildSelect();
        await RefreshProductBuilds();
    }

    [RelayCommand]
    private async Task BackFromProductBuildSelectAndCancelUpload()
    {
        // The transfer is cancelled only when the selected build has an upload item that is not
        // yet complete. In every case the selection is then cleared and the list reloaded.
        if (SelectedProductBuild is { UploadItem: not null and { Complete: false } })
        {
            _transferService.CancelUpload(SelectedProductBuild.UploadItem);
        }

        await BackFromProductBuildSelectAndRefresh();
    }
    [RelayCommand] private void ToUpload()
    {
        // Entering the form through this command needs a selected build, so ConfirmUpload will
        // upload to that build. CreateNewBuild needs only a game.
        if (SelectedProductBuild == null) return;
        Focus = PageFocus.Uploads;
    }
    [RelayCommand] private async Task Delete(AdminProductBuild productBuild)
    {
        // The build passed as the argument is deleted, not SelectedProductBuild, and only after
        // the user confirms.
        bool delete = await _alertService.ShowConfirmationAsync("Delete Product Build", "Do you really want to delete the selected Product Build?\n\n[WARNING] This action is irreversible.");

        if (delete) 
        {
            await _adminProductBuildService.Delete(productBuild.Id);
            await RefreshProductBuilds();
        }
    }
    #endregion
    #region Uploads
    [RelayCommand] private void BackFromUploads()
    {
        Focus = PageFocus.ProductBuilds;
        // All form fields and the build selection are cleared so the next visit to the form starts
        // empty.
        Version = null;
        DirectoryPath = null;
        ExecutablePath = null;
        SelectedProductBuild = null;
    }

    [RelayCommand]
    private async Task PickDirectory()
    {
        // The folder picker opens in the user's Documents folder.
        var initialPath = System.Environment.GetFolderPath(global::System.Environment.SpecialFolder.MyDocuments);
        if (initialPath is null) return;

        try
        {
            var folderPickerResult = await FolderPicker.PickAsync(initialPath);
            if (folderPickerResult is null || folderPickerResult.Folder is null)
            {
                DirectoryPath = null;
                return;
            }

            DirectoryPath = folderPickerResult.Folder.Path;
        }
        catch (TaskCanceledException _)
        {
            DirectoryPath = null;
            return;
        }
        catch (Exception e)
        {
            _alertService.ShowAlert("Error", e.Message);

            DirectoryPath = null;
            return;
        }
    }

    [RelayCommand]
    private async Task PickExecutable()
    {
        // An executable can only be picked after a directory, because it is checked against that
        // directory.
        if (DirectoryPath is null) return;

        try
        {
            var options = new PickOptions
            {
                PickerTitle = "Pick Game Executable",
                FileTypes = new FilePickerFileType(new Dictionary<DevicePlatform, IEnumerable<string>>
                {
                    { DevicePlatform.WinUI, new[] { ".exe"} }
                })
            };

            var fileResult = await FilePicker.PickAsync(options);

            if (fileResult is null)
            {
                ExecutablePath = null;
                return;
            }

            // Ensure the file is within the selected directory
            var selectedFilePath = Path.GetFullPath(fileResult.FullPath);
            var selectedDirPath = Path.GetFullPath(DirectoryPath);

            // A trailing separator is added so a directory like "C:\Games\App" does not match a
            // file like "C:\Games\AppOld\x.exe". The comparison ignores case.
            if (!selectedDirPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                selectedDirPath += Path.DirectorySeparatorChar;
            }

            if (!selectedFilePath.StartsWith(selectedDirPath, StringComparison.OrdinalIgnoreCase))
            {
                _alertService.ShowAlert("Invalid File", "Selected executable is not within the selected directory");
                ExecutablePath = null;
                return;
            }

            // The picker's original FullPath is stored, not the normalized path used for the
            // check.
            ExecutablePath = fileResult.FullPath;
        }
        catch (TaskCanceledException _)
        {
            ExecutablePath = null;
            return;
        }
        catch (Exception e)
        {
            _alertService.ShowAlert("Error", e.Message);

            ExecutablePath = null;
            return;
        }
    }

    [RelayCommand]
    private void CreateNewBuild()
    {
        if (SelectedGame is null) return;
        // SelectedProductBuild is not cleared here. ConfirmUpload takes the Create branch only
        // when it is null.
        Focus = PageFocus.Uploads;
    }

    [RelayCommand]
    private async Task ConfirmUpload()
    {
        if (string.IsNullOrEmpty(DirectoryPath)) return;
        if (string.IsNullOrEmpty(ExecutablePath)) return;
        if (string.IsNullOrEmpty(Version)) return;
        if (SelectedGame == null) return;

        try
        {
            // The processing panel shows while the service call is awaited.
            Focus = PageFocus.Processing;

            // With no selected build, a new build is created from the entered Version. Otherwise
            // the files are uploaded to the existing build and Version is not passed.
            if (SelectedProductBuild is null)
            {
                await _adminProductBuildService.Create(SelectedGame.Name, SelectedGame.Id, Version, DirectoryPath, ExecutablePath);
                return;
            }

            await _adminProductBuildService.UploadForExistingBuild(SelectedGame.Name, SelectedProductBuild, DirectoryPath, ExecutablePath);
        }
        catch (Exception e)
        {
            _alertService.ShowAlert("Error", e.Message);
        }
        finally
        {
            // This runs whether the call succeeds or throws. It returns to the build list, clears
            // the selection and reloads the builds.
            Focus = PageFocus.ProductBuilds;
            SelectedProductBuild = null;

            await RefreshProductBuilds();
        }
    }
    #endregion


    /// <summary>
    /// This runs on every change to the search text. It resets paging and starts RefreshGames
    /// without awaiting it, relying on the stale-term check there to drop replies from superseded
    /// searches.
    /// </summary>
    partial void OnGameNameSearchChanged(string? oldValue, string newValue)
    {
        if (GameNameSearch is null) return;

        GameFilter = null;
        RefreshGames();
    }
}
