/*
 * Shows one game mod that arrives through navigation, refreshes it from the store service, and
 * provides commands for switching tabs, viewing screenshots, opening the mod website and
 * installing through the CurseForge launcher service. ApplyQueryAttributes takes the mod and game
 * from the query, checks their ids and starts a background load. That load replaces ActiveMod only
 * when the store returns a real record. Every change to ActiveMod raises notifications for the
 * Has* flags, so the bound view updates after the refresh.
 */
using System.CodeDom.Compiler;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using AsyncAwaitBestPractices;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Models;
using Zendavia.Mvvm;
using Zendavia.Services.Accounts;
using Zendavia.Services.Accounts.ModLaunchers;
using Zendavia.Services.Media;
using Zendavia.Services.StateManagement;
using Zendavia.Shared.Dtos.v1.Gamers.Mods;
using Zendavia.ViewModels.Abstractions;
using Microsoft.Extensions.Logging;

namespace Zendavia.ViewModels.Gamers;

[QueryProperty(nameof(ActiveMod), "Mod")]
[QueryProperty(nameof(ActiveGame), "ActiveGame")]
public partial class ModDetailsViewModel(
    ViewModelDeps deps,
    IShellManagementService shellManagementService,
    IStoreService storeService,
    IMediaViewerService mediaViewerService,
    ICurseForgeLauncherService curseForgeLauncherService)
    : NavigationEnabledViewModelBase(deps, shellManagementService), IQueryAttributable
{
    private readonly IStoreService _storeService = storeService;
    private readonly IMediaViewerService _mediaViewerService = mediaViewerService;
    private readonly ICurseForgeLauncherService _curseForgeLauncherService = curseForgeLauncherService;

    /// <summary>
    /// The values 1 and 2 are the integers that the SetFocus command receives and casts to this
    /// enum.
    /// </summary>
    public enum Focus
    {
        Details = 1,
        Comments = 2
    }

    /// <summary>
    /// The four extra notifications make bindings on HasWebsite, HasModIcon, HasCategories and
    /// HasInstallInfo re-read their values whenever ActiveMod is replaced, including by the
    /// background load.
    /// </summary>
    [ObservableProperty, NotifyPropertyChangedFor(nameof(HasWebsite)), NotifyPropertyChangedFor(nameof(HasModIcon)),
     NotifyPropertyChangedFor(nameof(HasCategories)), NotifyPropertyChangedFor(nameof(HasInstallInfo))]
    public partial GameModSummary ActiveMod { [MemberNotNull(nameof(ActiveMod))] set; get; } = new();

    [ObservableProperty]
    public partial GameDetails ActiveGame { [MemberNotNull(nameof(ActiveGame))] set; get; } = new();

    [ObservableProperty, NotifyPropertyChangedFor(nameof(DetailsActive)), NotifyPropertyChangedFor(nameof(CommentsActive))]
    public partial Focus PageFocus { set; get; } = Focus.Details;

    /// <summary>
    /// Setting this also notifies FullMaximumHeight, which adds 205 to it, so the default of 600
    /// gives 805.
    /// </summary>
    [ObservableProperty, NotifyPropertyChangedFor(nameof(FullMaximumHeight))]
    public partial double InternalMaximumHeight { set; get; } = 600;

    [ObservableProperty] public partial double CurrentScale { set; get; } = 1;

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // The type check means a missing or wrongly typed entry leaves the current value in place,
        // which at first is a new empty object.
        if (query.TryGetValue("Mod", out object? modObj) && modObj is GameModSummary mod)
        {
            ActiveMod = mod;
        }

        if (query.TryGetValue("ActiveGame", out object? gameObj) && gameObj is GameDetails game)
        {
            ActiveGame = game;
        }

        long gameId = ActiveGame.Id;
        long modId = ActiveMod.Id;

        // Ids of zero or below stop the method here, so no store call is made.
        if (gameId <= 0 || modId <= 0)
        {
            Logger.LogWarning(
                "ModDetails opened without a valid game/mod (game {GameId}, mod {ModId})", gameId, modId);
            return;
        }

        // ApplyQueryAttributes is synchronous, so the load is not awaited, and SafeFireAndForget
        // sends any exception to the logger.
        LoadModDetailsAsync(gameId, modId).SafeFireAndForget(ex =>
            Logger.LogError(ex, "Failed to load mod details for game {GameId}, mod {ModId}", gameId, modId));
    }

    private async Task LoadModDetailsAsync(long gameId, long modId)
    {
        // The busy flag is cleared in finally, so it is reset even when the store call throws.
        SetIsBusy(true);
        try
        {
            GameModSummary details = await _storeService.GetModDetails(gameId, modId);
            // Only a result with a positive Id replaces the mod, so an empty response leaves the
            // summary that came from navigation.
            if (details.Id > 0)
            {
                ActiveMod = details;
            }
        }
        finally
        {
            SetIsBusy(false);
        }
    }

    /// <summary>
    /// This uses the same check as OpenWebsite, so the website link shows only for an absolute http
    /// or https URL.
    /// </summary>
    public bool HasWebsite => TryGetUri(ActiveMod.WebsiteUrl, out _);

    public bool HasInstallInfo => !string.IsNullOrWhiteSpace(ActiveMod.InstallInfo?.InstallUri);

    public bool HasModIcon => !string.IsNullOrWhiteSpace(ActiveMod.IconUrl);

    public bool HasCategories => ActiveMod.Categories?.Count > 0;

    public bool CommentsEnabled => false;

    public bool DetailsActive => PageFocus == Focus.Details;

    public bool CommentsActive => PageFocus == Focus.Comments;

    [RelayCommand]
    private void SetFocus(int focus)
    {
        // Integers other than 1 or 2 are still cast and stored, which leaves both DetailsActive
        // and CommentsActive false.
        var targetFocus = (Focus)focus;
        // Requests for the comments tab are dropped while CommentsEnabled returns false.
        if (targetFocus == Focus.Comments && !CommentsEnabled)
        {
            return;
        }

        PageFocus = targetFocus;
    }

    public double FullMaximumHeight => InternalMaximumHeight + 205;

    [RelayCommand]
    private async Task SelectMedia(GameModeScreenshotDto screenshot)
    {
        if (ActiveMod?.Screenshots == null)
        {
            return;
        }

        // Screenshots with blank URLs are skipped and the rest are numbered in order from 1, so
        // the list [a, blank, c] gives ids 1 and 2.
        var mediums = new List<GameMedium>();
        GameMedium? selected = null;

        foreach (GameModeScreenshotDto item in ActiveMod.Screenshots)
        {
            if (string.IsNullOrWhiteSpace(item.Url))
            {
                continue;
            }

            var medium = new GameMedium
            {
                Id = mediums.Count + 1,
                Medium = item.Url,
                MediumType = "Image"
            };

            mediums.Add(medium);

            // Matching uses reference equality, so only the exact instance from
            // ActiveMod.Screenshots is selected; when none matches, the first medium is shown.
            if (ReferenceEquals(item, screenshot))
            {
                selected = medium;
            }
        }

        // When every URL is blank, the viewer is not opened.
        if (mediums.Count == 0)
        {
            return;
        }

        await _mediaViewerService.ShowAsync(mediums, selected ?? mediums[0]);
    }

    [RelayCommand]
    private Task OpenWebsite() => OpenUriAsync(ActiveMod.WebsiteUrl, "website");

    private async Task OpenUriAsync(string? value, string purpose)
    {
        if (!TryGetUri(value, out Uri? uri))
        {
            return;
        }

        try
        {
            await Launcher.Default.OpenAsync(uri);
        }
        catch (Exception ex)
        {
            // Launcher failures are logged with the purpose label and mod id instead of being
            // passed to the command.
            Logger.LogError(ex, "Failed to open {Purpose} link for mod {ModId}", purpose, ActiveMod.Id);
        }
    }

    private static bool TryGetUri(string? value, [NotNullWhen(true)] out Uri? uri)
    {
        uri = null;

        return !string.IsNullOrWhiteSpace(value) &&
               Uri.TryCreate(value, UriKind.Absolute, out uri) &&
               (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
    }

    /// <summary>
    /// The install URI is null when InstallInfo is missing, and the launcher's ValueTask is turned
    /// into a Task for the generated command.
    /// </summary>
    [RelayCommand]
    private Task Install() => _curseForgeLauncherService.InstallMod(ActiveMod.InstallInfo?.InstallUri, ActiveMod.WebsiteUrl).AsTask();
}
