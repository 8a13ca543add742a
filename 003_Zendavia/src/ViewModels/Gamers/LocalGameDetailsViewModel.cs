/*
 * View model for a local game's details page. The game arrives through the shell navigation query
 * parameter ActiveGame, and Initialize loads the genre list and, if the game is already set, hands
 * the genres to it. Commands then change the visible section, save edits through the local library
 * service, launch the game, or open a medium in the media viewer.
 */
using Zendavia.Mvvm;
using Zendavia.Services.Accounts;
using Zendavia.Services.Accounts.Launchers;
using Zendavia.Services.Media;
using Zendavia.Services.StateManagement;
using Zendavia.ViewModels.Abstractions;
using Zendavia.ViewModels.LocalLibrary;
using Mapster;
using Microsoft.Maui.Media;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

using Zendavia.Models;
using Zendavia.Models.Accounts;
using Zendavia.Services;
using System.Collections.ObjectModel;

namespace Zendavia.ViewModels.Gamers;

[QueryProperty(nameof(ActiveGame), nameof(ActiveGame))]
public partial class LocalGameDetailsViewModel : NavigationEnabledViewModelBase
{
    readonly ILocalLibraryService _localLibraryService;
    readonly IGamingGenreService _gamingGenreService;
    readonly ILocalGameLauncherService _localGameLauncherService;
    readonly IMediaViewerService _mediaViewerService;

    [ObservableProperty]
    EditableLocalGameDetails? activeGame;

    /// <summary>
    /// Changing this also raises a change for FullMaximumHeight, which is derived from it.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(FullMaximumHeight))]
    double internalMaximumHeight = 600;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(InformationActive))]
    Focus pageFocus = Focus.Information;

    [ObservableProperty]
    ReadOnlyDictionary<long, GamingGenre> genres = new(new Dictionary<long, GamingGenre>());

    public LocalGameDetailsViewModel(
        ViewModelDeps deps,
        IShellManagementService shellManagementService,
        Services.Accounts.Launchers.ILocalGameLauncherService localGameLauncherService,
        Services.Accounts.ILocalLibraryService localLibraryService,
        Services.IGamingGenreService genreService,
        Services.Media.IMediaViewerService mediaViewerService) : base(deps, shellManagementService)
    {
        _localGameLauncherService = localGameLauncherService;
        _localLibraryService = localLibraryService;
        _gamingGenreService = genreService;
        _mediaViewerService = mediaViewerService;
    }
    public override void Initialize()
    {
        // Copies each genre from the genre service into a new GamingGenre keyed by its id, taken
        // in name order. Replacing the whole read-only dictionary raises a change notification for
        // Genres.
        Genres = new(_gamingGenreService.Genres.OrderBy(kvp => kvp.Value.Name).ToDictionary(kvp => kvp.Key, kvp => new GamingGenre { Id = kvp.Key, Name = kvp.Value.Name, Power = kvp.Value.Power }));

        // If Initialize runs before the query parameter is set, this step is skipped and the game
        // gets no AvailableGenres here.
        if (ActiveGame is not null)
            ActiveGame.AvailableGenres = Genres.Values.ToList();
    }

    /// <summary>
    /// With the default of 600, this gives 600 + 205 = 805.
    /// </summary>
    public double FullMaximumHeight => InternalMaximumHeight + 205;
    public bool InformationActive => PageFocus == Focus.Information;
    public enum Focus
    {
        Information = 1,
    }

    [RelayCommand]
    async Task SetFocus(int focus)
    {
        // The int is cast without a range check, so a value such as 2 becomes an unnamed Focus and
        // makes InformationActive false.
        PageFocus = (Focus)focus;
    }

    [RelayCommand]
    async Task Save()
    {
        if (ActiveGame is null)
            return;

        // ActiveGame.Save runs before ActiveGame.Game is read, so the request is built from the
        // game's state after that call.
        ActiveGame.Save();
        // Each medium's position in the list is sent as its index, so the order of media is kept.
        // A null Rating sends a null rating body. Each collection is copied into a new list.
        await _localLibraryService.UpdateAsync(ActiveGame.Game.Id, new LocalGameUpdateRequest(
            ActiveGame.Game.Name,
            ActiveGame.Game.FilePath,
            ActiveGame.Game.Description,
            ActiveGame.Game.ExternalId,
            ActiveGame.Game.Cover,
            ActiveGame.Game.Background,
            ActiveGame.Game.BackgroundTitleCard,
            ActiveGame.Game.Icon,
            ActiveGame.Game.ReleaseDateUtc,
            ActiveGame.Game.Rating?.RatingBody,
            Media: [.. ActiveGame.Game.Media.Select((a, index) => new LocalGameMediumUpsert(a.GuidId, a.MediumType, a.Medium, a.VideoThumbnail, index))],
            GenreIds: [.. ActiveGame.Game.Genres.Select(a => a.Id)],
            Publishers: [.. ActiveGame.Game.Publishers.Select(a => a.Name)],
            Developers: [.. ActiveGame.Game.Developers.Select(a => a.Name)],
            Tags: [.. ActiveGame.Game.Tags],
            Vibes: [.. ActiveGame.Game.Vibes]
      ));
    }

    [RelayCommand]
    async Task Play()
    {
        await Task.Delay(10);
        if (ActiveGame is null) return;

        await _localGameLauncherService.LaunchAsync(ActiveGame.ToLaunchSnapshot());
    }

    [RelayCommand]
    async Task SelectMedia(GameMedium medium)
    {
        // Nothing is shown unless both the game and its media list are set. The chosen medium is
        // passed to the viewer together with the whole list.
        if (ActiveGame is null || ActiveGame.Media is null) return;

        await _mediaViewerService.ShowAsync(ActiveGame.Media, medium);
    }
}
