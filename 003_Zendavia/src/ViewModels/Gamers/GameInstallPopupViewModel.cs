/*
 * Backs a popup that collects an install folder and a shortcut choice for one game source, then
 * passes the install to the launcher service. The constructor chooses a starting folder and starts
 * an unawaited build lookup. Its result fills the size fields and enables confirmation, and a
 * failed lookup closes the popup. Picking a folder does not edit this instance but builds a fresh
 * view model and shows a new popup. Every close, whether cancel, confirm or failure, is raised
 * through CloseSignaled for whatever subscribes.
 */
using CommunityToolkit.Maui;
using CommunityToolkit.Maui.Storage;
using CommunityToolkit.Maui.Views;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Mvvm;
using Zendavia.Services.Accounts;
using Zendavia.Services.Accounts.Launchers;
using Zendavia.Services.Popups;
using Microsoft.Maui.ApplicationModel;

namespace Zendavia.ViewModels.Gamers;

public partial class GameInstallPopupViewModel : ZendaviaViewModel
{
    private readonly IZendaviaLauncherService _zendaviaLauncherService;
    private readonly IGameService _gameService;
    private readonly IZendaviaPopupPresenter _popupPresenter;

    /// <summary>
    /// Setting this raises change notifications for InstallValidation and TentativePath, which are
    /// computed from it.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(InstallValidation))]
    [NotifyPropertyChangedFor(nameof(TentativePath))]
    public partial string? DirectoryPath { get; set; }

    /// <summary>
    /// Holds the "..." placeholder until FindUpdate's result is applied on the main thread.
    /// </summary>
    [ObservableProperty]
    public partial string DownloadSize { get; set; } = "...";

    [ObservableProperty]
    public partial string RequiredStorageSpace { get; set; } = "...";

    [ObservableProperty]
    public partial bool CreateShortcut { get; set; }

    /// <summary>
    /// Stays null until the lookup succeeds, which keeps InstallValidation false and blocks
    /// ConfirmInstall.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(InstallValidation))]
    public partial Zendavia.Shared.Dtos.v1.Accounts.AccountProductBuildDto? Dto { get; set; }

    public event Action? CloseSignaled;

    public GameInstallPopupViewModel(
        ViewModelDeps deps,
        IZendaviaLauncherService zendaviaLauncherService,
        IGameService gameService,
        InventoryGame game,
        InventoryGameSource source,
        IZendaviaPopupPresenter popupPresenter,
        string? directoryPath = null)
        : base(deps)
    {
        _zendaviaLauncherService = zendaviaLauncherService;
        _gameService = gameService;
        _popupPresenter = popupPresenter;

        Game = game;
        Source = source;
        // The fallback order is the explicit argument, then the saved preference, then the
        // launcher's default folder. The preference reads empty when none is saved.
        var savedFolder = Utilities.ZendaviaPreferences.InstallFolderPreference;
        DirectoryPath = directoryPath
            ?? (string.IsNullOrEmpty(savedFolder) ? null : savedFolder)
            ?? _zendaviaLauncherService.DefaultZendaviaGameInstallPath;

        // Not awaited, so the constructor returns at once and the lookup finishes later.
        // Exceptions from the lookup are caught inside FindUpdate.
        FindUpdate(source);
    }

    public InventoryGame Game { get; set; }
    public InventoryGameSource Source { get; set; }

    /// <summary>
    /// Checks the disk on every read, so a folder removed after selection turns this false.
    /// </summary>
    public bool InstallValidation
        => !string.IsNullOrWhiteSpace(DirectoryPath)
           && Directory.Exists(DirectoryPath)
           && Dto != null;

    /// <summary>
    /// Only a preview: folder C:\Games and game name Foo give C:\Games\Foo. ConfirmInstall passes
    /// DirectoryPath itself, not this value.
    /// </summary>
    public string? TentativePath
        => string.IsNullOrWhiteSpace(DirectoryPath)
            ? null
            : Path.Combine(DirectoryPath, Game.Name);

    [RelayCommand]
    private void RestoreDefaultInstallPath()
        => DirectoryPath = _zendaviaLauncherService.DefaultZendaviaGameInstallPath;

    [RelayCommand]
    private async Task PickInstallPath()
    {
        // Both branches open a new popup with its own view model. A cancelled pick passes null, so
        // the new instance falls back to the saved preference or the default. Each new instance
        // runs FindUpdate again, so build data is fetched anew.
        var result = await FolderPicker.Default.PickAsync(default);
        if (result?.Folder is null)
        {
            var vm = new GameInstallPopupViewModel(
                Deps,
                _zendaviaLauncherService,
                _gameService,
                Game,
                Source,
                _popupPresenter,
                directoryPath: null);

            await _popupPresenter.ShowSingleAsync(
                new Controls.Popups.GameInstallPopup(vm),
                PopupHost.Main,
                new PopupOptions { Shape = null });
        }
        else
        {
            var vm = new GameInstallPopupViewModel(
                Deps,
                _zendaviaLauncherService,
                _gameService,
                Game,
                Source,
                _popupPresenter,
                directoryPath: result.Folder.Path);

            await _popupPresenter.ShowSingleAsync(
                new Controls.Popups.GameInstallPopup(vm),
                PopupHost.Main,
                new PopupOptions { Shape = null });
        }
    }

    [RelayCommand]
    private void Cancel()
        => CloseSignaled?.Invoke();

    [RelayCommand]
    private void ConfirmInstall()
    {
        // Needed because the command can run before Dto arrives or after the folder disappears.
        if (!InstallValidation)
        {
            return;
        }

        // Saved only on a confirmed install, so the next popup opens on this folder.
        Utilities.ZendaviaPreferences.InstallFolderPreference = DirectoryPath;
        // The non-null assertions rest on the InstallValidation check above.
        _zendaviaLauncherService.InstallGame(Game, Source, Dto!, DirectoryPath!, CreateShortcut);
        CloseSignaled?.Invoke();
    }

    private async Task FindUpdate(InventoryGameSource source)
    {
        Zendavia.Shared.Dtos.v1.Accounts.AccountProductBuildDto? updateDto;
        try
        {
            updateDto = await _gameService.Install(source);
        }
        catch (Exception)
        {
            // Without build data the install cannot proceed, so the popup is closed.
            await MainThread.InvokeOnMainThreadAsync(() => CloseSignaled?.Invoke());
            return;
        }

        // A null result leaves the placeholders in place and install disabled, without closing the
        // popup.
        if (updateDto != null)
        {
            // These setters raise change notifications that the UI observes, so they run on the
            // main thread.
            await MainThread.InvokeOnMainThreadAsync(() =>
            {
                Dto = updateDto;
                DownloadSize = updateDto.CompressedSizeDisplay;
                RequiredStorageSpace = updateDto.SizeDisplay;
            });
        }
    }
}
