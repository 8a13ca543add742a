using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Zendavia.Controls.Popups;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Models.Transfers;
using Zendavia.Services.Popups;
using Zendavia.Services.StateManagement;
using Zendavia.Shared.Dtos.v1.Accounts.Inventories;
using Zendavia.Shared.Enums;
using Zendavia.StateManagement;
using Zendavia.Stores;
using Zendavia.ViewModels.Gamers;
using CommunityToolkit.Maui;
using IWshRuntimeLibrary;
using LormeDor.Core.Repositories;
using LormeDor.Core.Services;
using LormeDor.Domain.Models;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Storage;
using Zendavia.Data.Constants;

namespace Zendavia.Services.Accounts.Launchers;

/// <summary>
/// Runs the install, update, uninstall and launch flow for games from the Zendavia source. It
/// queues downloads with the transfer service, keeps an Install record in the repository for each
/// installed game, and moves each source's InstallStatus between Owned, Installing, Installed and
/// Updateable.
/// </summary>
public sealed class ZendaviaLauncherService : BaseLauncherService<Models.Launchers.LauncherGame>, IZendaviaLauncherService
{
    /// <summary>
    /// Holds the Install records that are looked up by item id with ItemType "Game". Every
    /// lifecycle method here reads or writes them.
    /// </summary>
    private readonly IRepository _repository;
    private readonly ITransferService _transferService;
    private readonly IGameService _gameService;
    private readonly IMainThreadDispatcher _mainThreadDispatcher;
    private readonly TimeProvider _timeProvider;
    private readonly IServiceProvider _serviceProvider;
    private readonly IUserSession _userSession;
    private readonly IZendaviaPopupPresenter _popupPresenter;
    private readonly INavigationService _navigationService;
    private const string ZendaviaGameInstallFolder = "ZendaviaGames";

    public ZendaviaLauncherService(
        IRepository repository,
        [FromKeyedServices(LibraryType.Local)] ILibraryStore libraryStore,
        ITransferService transferService,
        IGameService gameService,
        ILogger<ZendaviaLauncherService> logger,
        IBrowserLauncher browserLauncher,
        IMainThreadDispatcher mainThreadDispatcher,
        TimeProvider timeProvider,
        IServiceProvider serviceProvider,
        ILocalLibraryService localLibraryService,
        IUserSession userSession,
        IZendaviaPopupPresenter popupPresenter,
        INavigationService navigationService) : base(libraryStore, logger, browserLauncher, localLibraryService)
    {
        _repository = repository;
        _transferService = transferService;
        _gameService = gameService;
        _mainThreadDispatcher = mainThreadDispatcher;
        _timeProvider = timeProvider;
        // Both failure paths in LaunchGame drop the Install record and mark the source
        // Owned, so a missing executable or a failed start is treated as the game no longer
        // being installed.
        _serviceProvider = serviceProvider;
        _userSession = userSession;
        _popupPresenter = popupPresenter;
        _navigationService = navigationService;
    }

    /// <summary>
    /// Returns false only when directoryPath is null or empty. Otherwise it returns true as soon as
    /// the download is queued, so true means queued, not installed. The download callbacks finish
    /// the work later.
    /// </summary>
    public bool InstallGame(InventoryGame game, InventoryGameSource source, Shared.Dtos.v1.Accounts.AccountProductBuildDto buildDto, string directoryPath, bool createShortcut = false)
    {
        // An empty path leaves the source's status untouched and queues nothing.
        if (string.IsNullOrEmpty(directoryPath)) return false;
        
        // Determine exact install path, will use game name as the folder name
        // for windows compatibility
        string installPath = Path.Combine(directoryPath, game.Name);
            
        // The status is set before queueing, so the game reads as in progress while the download
        // waits; the error callback puts it back to Owned.
        source.InstallStatus = InstallStatus.Installing;
                            
        // Add game to download queue
        _transferService.AddDownload(new DownloadItem 
        { 
            Id = source.ProductId, 
            Type = "Game", 
            Name = game.Name, 
            Url = buildDto.Url,
            FilePath = installPath,
            CoverImage = game.Cover,
            ContentType = "application/zip",
            OnCompletedAsync = async () => 
            {
                // The Install record is built only after the download completes, so a failed or
                // pending download never leaves a record. Its FullPath is what LaunchGame later
                // starts.
                var install = new Install 
                { 
                    ItemId = source.ProductId, 
                    ItemType = "Game",
                    InstallPath = installPath,
                    ExecutablePath = buildDto.ExecutablePath,
                    BuildId = buildDto.Id,
                    SizeInBytes = buildDto.SizeInBytes,
                    Version = buildDto.Version,
                };

                // The status is set to Installed before the shortcut is made and before the record
                // is saved. Unlike the error callback, this change is not dispatched to the main
                // thread.
                source.InstallStatus = InstallStatus.Installed;
                    
                if (createShortcut)
                {
                    // The executable's own folder becomes the shortcut's working directory. If
                    // creating the shortcut fails, ShortcutPath stays null and the install is
                    // still saved.
                    install.ShortcutPath = CreateDesktopShortcut(game.Name, install.FullPath, Path.GetDirectoryName(install.FullPath));
                }
                
                // The record is saved last, after the status and shortcut are set.
                await _repository.CreateModelAsync(install);
            },
            OnErroredAsync = async () => 
            {
                // The rollback to Owned is dispatched to the main thread, unlike the status change
                // in the completion callback.
                await _mainThreadDispatcher.InvokeOnMainThreadAsync(() =>
                {
                    source.InstallStatus = InstallStatus.Owned;
                });
            }
        });
        
        return true;
    }
    
    /// <summary>
    /// Uses the Windows Script Host COM shortcut API to write a .lnk file on the user's desktop,
    /// named after the game. For a game named "Foo" that is Desktop\Foo.lnk. Any exception is
    /// logged as a warning and gives null, so a shortcut failure never fails the install.
    /// </summary>
    private string? CreateDesktopShortcut(string shortcutName, string targetExePath, string? workingDirectory = "")
    {
        try
        {
            var wsh = new WshShellClass();
            var desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            string shortcutPath = Path.Combine(desktopPath, $"{shortcutName}.lnk");

            var shortcut = (IWshShortcut)wsh.CreateShortcut(shortcutPath);
            shortcut.TargetPath = targetExePath;
            shortcut.WorkingDirectory = workingDirectory;
            shortcut.Description = $"Launch {shortcutName}";

            // Nothing is written to disk until Save; CreateShortcut only prepares the object.
            shortcut.Save();
            return shortcutPath;
        }
        catch (Exception ex)
        {
            _logger.LogWarning(ex, "Failed to create shortcut");
            return null;
        }
    }
    
    /// <summary>
    /// Returns true on every path, including when the update is only queued. A null update build
    /// means there is nothing newer, so the source is marked Installed and no download happens.
    /// </summary>
    public async ValueTask<bool> UpdateGame(InventoryGame game, InventoryGameSource source)
    {
        
        // The game service returns the build to download, or null. Only Url, Version, Id and
        // ExecutablePath are read from the result.
        var updateDto = await _gameService.Install(source);
        var install = await _repository.GetFirstOrDefaultAsync<Install>(a => a.ItemId == game.Id && a.ItemType == "Game");
        
        if (updateDto == null)
        {
            source.InstallStatus = InstallStatus.Installed;
            return true;
        }
        
        // An update needs the existing install folder as its download target, so without a record
        // the game goes back to Owned and the call still reports true.
        if (install == null)
        {
            source.InstallStatus = InstallStatus.Owned;
            return true;
        }
        
        // Set before queueing, so the game shows as in progress while the update waits in the
        // transfer queue.
        source.InstallStatus = InstallStatus.Installing;
        
        // The update downloads into the existing InstallPath rather than a new folder.
        _transferService.AddDownload(new DownloadItem 
        { 
            Id = source.ProductId, 
            Type = "Game", 
            Name = game.Name, 
            Url = updateDto.Url,
            FilePath = install.InstallPath,
            CoverImage = game.Cover,
            ContentType = "application/zip",
            OnCompletedAsync = async () => 
            {
                // The existing record is changed in place and saved, not replaced, so InstallPath
                // and ShortcutPath carry over from the first install.
                source.InstallStatus = InstallStatus.Installed;
                install.Version = updateDto.Version;
                install.BuildId = updateDto.Id;
                install.ExecutablePath = updateDto.ExecutablePath;
                // The time comes from the injected TimeProvider, so tests can fix the UpdatedDate.
                install.UpdatedDate = _timeProvider.GetLocalNow().DateTime;

                await _repository.UpdateModelAsync(install);
            },
            OnErroredAsync = async () => 
            {
                await _mainThreadDispatcher.InvokeOnMainThreadAsync(() =>
                {
                    // A failed update download leaves the old build on disk, so the status returns
                    // to Updateable rather than Owned.
                    source.InstallStatus = InstallStatus.Updateable;
                });
            }
        });
        
        return true;
    }
    
    /// <summary>
    /// Only opens the transfers page and always returns true; the download itself is not touched.
    /// </summary>
    public async ValueTask<bool> InstallingGame(InventoryGame game, InventoryGameSource source)
    {
        // Transfers are shown in the main window, identifier -1.
        await _navigationService.GoToTransferPageAsync(WindowIdentifiers.Main);
        return true;
    }

    /// <summary>
    /// Returns false when there is no Install record or when deletion throws. Returns true when the
    /// files are deleted, or when the install folder is already gone and only the record is cleaned
    /// up.
    /// </summary>
    public async ValueTask<bool> UninstallGame(InventoryGame game, InventoryGameSource source)
    {
        _logger.LogInformation("Uninstall started for GameId={GameId}, ProductId={ProductId}", 
            game.Id, source.ProductId);
        
        var install = await _repository.GetFirstOrDefaultAsync<Install>(
            a => a.ItemId == game.Id && a.ItemType == "Game"
        );

        if (install == null)
        {
            _logger.LogInformation("Uninstall failed, there was no Install found for GameId={GameId}, ProductId={ProductId}", 
            game.Id, source.ProductId);
            return false;
        }
        
        // A blank or missing folder counts as already uninstalled. The record is dropped and the
        // status reset, but the desktop shortcut is not deleted on this path.
        if (string.IsNullOrWhiteSpace(install.InstallPath) || 
            !Directory.Exists(install.InstallPath))
        {
            _logger.LogWarning("InstallPath directory not found: '{InstallPath}'", install.InstallPath);
            
            await _repository.RemoveAsync(install);
            source.InstallStatus = InstallStatus.Owned;
            _logger.LogInformation("Uninstall Successful");
            return true;
        }

        // If anything below throws, for example a locked file during the recursive delete, the
        // record stays and the status keeps its old value.
        try
        {
            // Remove dir & its contents at install path
            if (Directory.Exists(install.InstallPath))
                Directory.Delete(install.InstallPath, true);
            
            // File.Exists returns false for a null path, so an install with no shortcut skips this
            // step.
            if (File.Exists(install.ShortcutPath))
                File.Delete(install.ShortcutPath);

            // Remove DB record
            await _repository.RemoveAsync(install);

            // Update status in state transition
            source.InstallStatus = InstallStatus.Owned;
            
            // The matching entry in game.Sources is also reset, because the source passed in may
            // be a different object from the one the game holds.
            var target = game.Sources.FirstOrDefault(a => a.InternalName == source.InternalName);
            if (target != null) target.InstallStatus = InstallStatus.Owned;
            
            _logger.LogInformation("Uninstall Successful");
            return true;
        }
        catch (Exception ex)
        {
            _logger.LogError(
                ex,
                "Uninstall failed for Zendavia Game, ProductId={ProductId}, InstallPath='{InstallPath}'",
                source.ProductId,
                install.InstallPath);
        }
        
        return false;
    }
    
    /// <summary>
    /// Each read makes sure the Games folder under the app data directory exists and creates it if
    /// needed, so reading this property can write to disk.
    /// </summary>
    public string DefaultZendaviaGameInstallPath
    {
        get
        {
            var installDir = Path.Combine(FileSystem.Current.AppDataDirectory, "Games");
            if (!Directory.Exists(installDir)) Directory.CreateDirectory(installDir);
            return installDir;
        }
    }
    
    public override long ProductSourceId => 1;
    public override string ProductSourceInternalName => "Zendavia";
    public override ValueTask<List<CreateEntitlementDto>> ExtractNewEntitlements() => ValueTask.FromResult(new List<CreateEntitlementDto>());
    /// <summary>
    /// Rebuilds the status of every library game that has a Zendavia source, using the repository
    /// as the source of truth. Only the first matching source is updated, and each game costs one
    /// repository query.
    /// </summary>
    public override async Task UpdateInventoryGameInstallationStatuses()
    {
        var zendaviaGames = _libraryStore.Games.Where(a => a.Sources.Any(inventoryGameSource => inventoryGameSource.InternalName == ProductSourceInternalName));

        foreach (var game in zendaviaGames)
        {
            var source = game.Sources
                .Where(inventoryGameSource => inventoryGameSource.InternalName == ProductSourceInternalName)
                .FirstOrDefault();

            if (source is null) continue;
            
            var install = await _repository.GetFirstOrDefaultAsync<Install>(a => a.ItemId == game.Id && a.ItemType == "Game");
            
            // No record means the files are treated as not installed, whatever status the source
            // had before.
            if (install is null)
            {
                source.InstallStatus = InstallStatus.Owned;
                continue;
            }
        
            // A build id that differs from the source's current build marks the install as
            // Updateable; LaunchGame then starts the update instead of launching.
            if (install.BuildId == source.BuildId)
            {
                source.InstallStatus = InstallStatus.Installed;
            }
            else
            {
                source.InstallStatus = InstallStatus.Updateable;
            }
        }
    }
    
    /// <summary>
    /// Completes at once and does nothing.
    /// </summary>
    public override Task SyncLocalOnlyGamesAsync(CancellationToken sessionToken)
    {
        return Task.CompletedTask; // Not needed for Zendavia Library
    }
    
    /// <summary>
    /// Deletes files only when the status is exactly Installed. Because of the short-circuit,
    /// Installing or Updateable sources return false without calling UninstallGame.
    /// </summary>
    public override async ValueTask<bool> Uninstall(InventoryGameSource source)
    {
        var game = _libraryStore.GetGameById(source.ProductId);
        // A source whose ProductId is not in the library store cannot be uninstalled here.
        if (game is null) return false;
        
        return (source.InstallStatus == InstallStatus.Installed && await UninstallGame(game, source));
    }
    
    /// <summary>
    /// Reports true unconditionally; nothing here checks for a separate launcher program.
    /// </summary>
    protected override bool GetLauncherIsInstalled() => true;

    /// <summary>
    /// This source keeps no launcher-side game list, so the call throws instead of returning one.
    /// </summary>
    protected override Dictionary<string, Models.Launchers.LauncherGame> GetAllGames() => throw new NotSupportedException();
    
    /// <summary>
    /// The status picks the action. Owned opens the install popup, Installing opens the transfers
    /// page, and Updateable starts the update. Each of these returns false, meaning nothing was
    /// launched. Any other status goes on to start the installed executable.
    /// </summary>
    protected override async ValueTask<bool> LaunchGame(InventoryGameSource source)
    {
        var game = _libraryStore.GetGameById(source.ProductId);
        if (game is null) return false;
        
        switch(source.InstallStatus)
        {
            case InstallStatus.Owned:
            {
                // ActivatorUtilities takes game and source as explicit arguments and resolves the
                // view model's other constructor parameters from the service provider.
                var popup = ActivatorUtilities.CreateInstance<GameInstallPopupViewModel>(_serviceProvider, game, source);
                await _popupPresenter.ShowSingleAsync(new GameInstallPopup(popup), PopupHost.Main, new CommunityToolkit.Maui.PopupOptions { Shape = null });
                return false;
            }
            case InstallStatus.Installing:
            {
                await InstallingGame(game, source);
                return false;
            }
            case InstallStatus.Updateable: 
            {
                await UpdateGame(game, source);
                return false;
            }  
        }
        
        // A missing record returns false below without changing the status, unlike the
        // missing-file case.
        var install = await _repository.GetFirstOrDefaultAsync<Install>(a => a.ItemId == source.ProductId && a.ItemType == "Game");
        
        if (install is null) return false;
        

        if (File.Exists(install.FullPath) == false)
            return await HandleInstallRemoval(source, install);

        // UseShellExecute lets the operating system start the path through the shell.
        var processStartInfo = new ProcessStartInfo
        {
            FileName = install.FullPath,
            UseShellExecute = true
        };

        // With shell execute, Process.Start can return null when no new process is created. That
        // result is handled the same way as a missing executable.
        return Process.Start(processStartInfo) is not null || await HandleInstallRemoval(source, install);
    }

    /// <summary>
    /// Always returns false, so callers can return its result directly as a failed launch.
    /// </summary>
    private async ValueTask<bool> HandleInstallRemoval(InventoryGameSource source, Install install)
    {
        await _repository.RemoveAsync(install);
        source.InstallStatus = InstallStatus.Owned;
        return false;
    }
    
    /// <summary>
    /// Zendavia games have no external store page to open, so this throws.
    /// </summary>
    protected override ValueTask<bool> OpenStorePageInLauncher(InventoryGameSource source) => throw new NotSupportedException();
    
    /// <summary>
    /// Like the store page, there is no generic browser page for this source, and this throws.
    /// </summary>
    protected override Task OpenGenericPageInBrowser() => throw new NotSupportedException();
}
