/*
 * Backs a game details page: the GameId navigation query value selects the game, and
 * InitializeAsync loads its details, starts a background mod load when the game supports mods, and
 * then reads the subscription flag. The Focus value switches among information, recommended and
 * mods panels. SetFocus loads recommendations lazily for each game id, and for mods it runs an
 * access check and waits for the stored mod task before switching. The AI region keeps one
 * conversation per page: the first send creates it through the service, and later sends append to
 * it. Each send shows a loading placeholder that is filled in place with the reply. The remaining
 * commands hand work to the launcher, entitlement, tag, clipboard, toast and navigation services.
 */
using AsyncAwaitBestPractices;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Analytics;
using Zendavia.Environmental;
using Zendavia.Models;
using Zendavia.Models.Accounts;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Models.PageInformation;
using Zendavia.Mvvm;
using Zendavia.Resources.Strings;
using Zendavia.Services;
using Zendavia.Services.Accounts;
using Zendavia.Services.Accounts.Launchers;
using Zendavia.Services.Accounts.ModLaunchers;
using Zendavia.Services.Appearance;
using Zendavia.Services.Media;
using Zendavia.Services.Popups;
using Zendavia.Services.StateManagement;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Domain.Enums;
using Zendavia.Shared.Enums;
using Zendavia.StateManagement;
using Zendavia.Stores;
using Zendavia.Utilities;
using Zendavia.ViewModels.Abstractions;
using LormeDor.Focus;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Zendavia.ViewModels.Gamers;

[QueryProperty(nameof(GameId), nameof(GameId))]
public partial class GameDetailsViewModel : NavigationEnabledViewModelBase, IPageWithInformation, IFocusCancel
{
    public enum Focus
    {
        /// <summary>
        /// SetFocus receives these as integers from the view and casts them, so the numbers matter
        /// as well as the names; an int not listed here still casts and becomes the focus through
        /// the switch's fall-through.
        /// </summary>
        Information = 1, Recommended = 2, Mods = 3
    }

    private readonly IStoreService _storeService;
    private readonly ISmartLayoutService _smartLayoutService;
    private readonly IEntitlementService _entitlementService;
    private readonly ILibraryStore _libraryStore;
    private readonly ISharedGameLauncherService _gameLauncherService;
    private readonly IProductUserTagService _productUserTagService;
    private readonly IToastService _toastService;
    private readonly IAccountProductHistoryService _productHistoryService;
    private readonly IPageInformationService _pageInformationService;
    private readonly IUserSession _userSession;
    private readonly IZendaviaPlusGuard _zendaviaPlusGuard;
    private readonly IAIConversationService _conversationService;
    private readonly IMediaViewerService _mediaViewerService;
    private readonly IAppearanceService _appearanceService;
    private readonly ICurseForgeLauncherService _curseForgeLauncherService;
    /// <summary>
    /// Started by InitializeAsync only for games with mod support and awaited by SetFocus before
    /// the mods panel shows, so it stays null otherwise and that await is skipped.
    /// </summary>
    private Task? _modsLoad;
    /// <summary>
    /// Game id the recommended list was last loaded for; an empty result leaves it null so the next
    /// switch to Recommended asks the store again.
    /// </summary>
    private long? _recommendedLoadedFor;

    /// <summary>
    /// The generated setter raises change notifications for the two computed access properties,
    /// which have no setters of their own.
    /// </summary>
    [ObservableProperty] [NotifyPropertyChangedFor(nameof(HasZendaviaPlus))] [NotifyPropertyChangedFor(nameof(HasKaiAccess))]
    private bool _zendaviaPlusFlag;

    /// <summary>
    /// Filled from the GameId navigation query parameter through the QueryProperty attribute;
    /// InitializeAsync uses it for the details request, the history record and the mod load.
    /// </summary>
    [ObservableProperty]
    private long _gameId;

    /// <summary>
    /// Replacing the game raises notifications for ShowGameSources, ShortGameName and HasMods,
    /// which are all derived from it.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(ShowGameSources))] [NotifyPropertyChangedFor(nameof(ShortGameName))]
    [NotifyPropertyChangedFor(nameof(HasMods))]
    private GameDetails? _activeGame;

    [ObservableProperty]
    private string _skinName = "Kai";

    /// <summary>
    /// Raises notifications for the three panel flags and ShowGameSources, all of which are derived
    /// from this value.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(InformationActive))] [NotifyPropertyChangedFor(nameof(RecommendedActive))]
    [NotifyPropertyChangedFor(nameof(ModsActive))]
    [NotifyPropertyChangedFor(nameof(ShowGameSources))]
    private Focus _pageFocus = Focus.Information;

    [ObservableProperty]
    private ObservableCollection<PublicGameCardViewModel> _recommendedGames = [];

    /// <summary>
    /// Replaced as a whole by LoadModsAsync rather than filled item by item, so the view picks up
    /// the new list through the property change.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(HasMods))]
    private ObservableCollection<GameModSummary> _latestMods = [];

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(HasMods))]
    private ObservableCollection<GameModSummary> _popularMods = [];

    [ObservableProperty]
    private bool _viewMedia;

    [ObservableProperty]
    private int _mediaIndex = -1;

    [ObservableProperty]
    private double _maximumHeight = 600;

    public const double BaseWidth = 1280;

    public const double BaseHeight = 620;

    [ObservableProperty]
    public double _currentScale = 1;

    [ObservableProperty]
    private bool _aiActivated;

    [ObservableProperty]
    private AIConversation? _currentConversation;

    [ObservableProperty]
    private bool _isAiBusy;

    /// <summary>
    /// False while no game is loaded.
    /// </summary>
    public bool HasMods => ActiveGame?.ModSupport ?? false;

    /// <summary>
    /// Display Sources only on the Info panel
    /// </summary>
    public bool ShowGameSources => (ActiveGame?.HasSources ?? false) && PageFocus == Focus.Information;

    /// <summary>
    /// Passes the install URI, which is null when the mod has no install info, together with the
    /// website URL, and leaves the choice between them to the launcher service.
    /// </summary>
    [RelayCommand]
    private async Task TryInstallMod(GameModSummary? mod)
    {
        if (mod is null)
            return;

        var uri = mod.InstallInfo?.InstallUri;
        var webUri = mod.WebsiteUrl;
        await _curseForgeLauncherService.InstallMod(uri, webUri);
    }

    /// <summary>
    /// InitializeAsync does not await this task; SetFocus awaits it before showing mods, so the
    /// lists are filled by then, and any exception surfaces only at that await.
    /// </summary>
    private async Task LoadModsAsync()
    {
        var mods = await _storeService.GetDetailedMods(GameId);
        LatestMods = new ObservableCollection<GameModSummary>(mods.LatestMods);
        PopularMods = new ObservableCollection<GameModSummary>(mods.PopularMods);
    }
    
    public GameDetailsViewModel(ViewModelDeps deps, IStoreService storeService, ISmartLayoutService smartLayoutService,
        IEntitlementService entitlementService,
        [FromKeyedServices(LibraryType.General)]
        ILibraryStore libraryStore, ISharedGameLauncherService gameLauncherService, IProductUserTagService productUserTagService,
        IShellManagementService shellManagementService, IToastService toastService, IAccountProductHistoryService productHistoryService, IPageInformationService pageInformationService, IUserSession userSession, IZendaviaPlusGuard zendaviaPlusGuard, IAIConversationService conversationService, IMediaViewerService mediaViewerService, IAppearanceService appearanceService, ICurseForgeLauncherService curseForgeLauncherService) : base(deps, shellManagementService)
    {
        _storeService = storeService;
        _smartLayoutService = smartLayoutService;
        _entitlementService = entitlementService;
        _libraryStore = libraryStore;
        _gameLauncherService = gameLauncherService;
        _productUserTagService = productUserTagService;
        _toastService = toastService;
        _productHistoryService = productHistoryService;
        _pageInformationService = pageInformationService;
        _userSession = userSession;
        _zendaviaPlusGuard = zendaviaPlusGuard;
        _conversationService = conversationService;
        _mediaViewerService = mediaViewerService;
        _appearanceService = appearanceService;
        _curseForgeLauncherService = curseForgeLauncherService;
    }

    public override async Task InitializeAsync()
    {
        SetIsBusy(true);

        // Sent with SafeFireAndForget, so loading the page does not wait for the visit record.
        _productHistoryService.Create(new AccountProductHistory
        {
            ProductId = GameId,
            ActionType = "clicked"
        }).SafeFireAndForget();

        _smartLayoutService.ClearAll();
        var data = await _storeService.GetGameDetails(GameId);
        ActiveGame = data;

        // HasMods reads ActiveGame, so this check has to come after ActiveGame is assigned above.
        if (HasMods)
        {
            _modsLoad = LoadModsAsync();
        }

        SkinName = _appearanceService.ActiveSkin.CommonName;

        SetIsBusy(false);

        // Not awaited, so the flag below is set without waiting for the information popup.
        _pageInformationService.RequestShowAsync(this, false);

        // Read after the page is shown; HasZendaviaPlus and HasKaiAccess also need this flag, so
        // both read false until it is set.
        ZendaviaPlusFlag = _userSession.ZendaviaPlusFlag;
    }
    
    [ObservableProperty]
    private string _aiContent = string.Empty;

    public bool HasZendaviaPlus => _userSession.HasZendaviaPlus && ZendaviaPlusFlag;
    public bool HasKaiAccess =>  _userSession.CurrentFamilyRole?.HasKaiAccess == true && ZendaviaPlusFlag;
    /// <summary>
    /// A 40-character name shows only its first 35 characters; a missing game or name gives an
    /// empty string.
    /// </summary>
    public string ShortGameName => ActiveGame?.Name?.Length > 35 ? ActiveGame.Name.Substring(0, 35) : ActiveGame?.Name ?? "";
    public bool InformationActive => PageFocus == Focus.Information;
    public bool RecommendedActive => PageFocus == Focus.Recommended;
    public bool ModsActive => PageFocus == Focus.Mods;

    public OptOutKey OptOutKey => OptOutKey.GameDetailsHelp;

    /// <summary>
    /// A new definition object is built on every read of this property.
    /// </summary>
    public PageInformationDefinition PageInformation => new()
    {
        Title = Strings.Common_Popup_PageInfo_GameDetails_Title,
        Version = 1,
        InfoUrl = "https://support.example/en/articles/11995969",
        Sections =
        [
            new PageInformationSection
            {
                Heading = Strings.Common_Popup_PageInfo_GameDetails_SectionOneHeading,
                Body = Strings.Common_Popup_PageInfo_GameDetails_SectionOneBody
            },
            new PageInformationSection
            {
                Heading = Strings.Common_Popup_PageInfo_GameDetails_SectionTwoHeading,
                Body = Strings.Common_Popup_PageInfo_GameDetails_SectionTwoBody
            }
        ]
    };

    #region AI

    /// <summary>
    /// Routes a send: while AiActivated is false it creates a conversation, and after that it
    /// appends to the existing one.
    /// </summary>
    [RelayCommand]
    private async Task Conversate()
    {
        if (AiActivated == false)
        {
            await CreateConversation();
        }
        else
        {
            await AddConversationPoint();
        }
    }

    [RelayCommand]
    private async Task CreateConversation()
    {
        // Blank input is ignored and leaves AiActivated false.
        if (string.IsNullOrWhiteSpace(AiContent))
            return;
        
        // Set before awaiting the service, so Conversate routes any send made during the call to
        // AddConversationPoint rather than starting a second conversation.
        this.AiActivated = true;
        var newConversation = new AIConversation
        {
            Id = 0,
            Title = "",
        };
        
        // The user's text is shown at once with trailing carriage returns trimmed, and the same
        // trimmed text is sent to the service.
        AIConversationPoint firstPoint = new()
        {
            UserPrompt = true,
            Text = AiContent.TrimEnd('\r'),
        };
        newConversation.AIConversationPoints.Add(firstPoint);
        CurrentConversation = newConversation;
        
        // Captured before the input box is cleared, because the service call below still needs the
        // text.
        var question = AiContent;
        AiContent = string.Empty;

        // Loading placeholder that the view shows right away; its fields are filled in place when
        // the reply arrives, so the same object stays in the list.
        var newAIPoint = new AIConversationPoint
        {
            UserPrompt = false,
            Loading = true,
            Text = string.Empty,
        };
        
        newConversation.AIConversationPoints.Add(newAIPoint);
        newAIPoint.ScrollToBottom();

        AIConversation? conversation = await _conversationService.CreateConversation(question.TrimEnd('\r'), AIConversationMode.SpecificGame, ActiveGame?.Id);
        if (conversation != null)
        {
            // Last() needs at least one point in the returned conversation; the final point is
            // taken as the reply and copied field by field into the placeholder.
            var latestPoint = conversation.AIConversationPoints.Last();
            if (latestPoint != null)
            {
                newAIPoint.Id = latestPoint.Id;
                newAIPoint.Text = latestPoint.Text;
                newAIPoint.Data = latestPoint.Data;
                newAIPoint.Loading = false;
                newAIPoint.ShowGameResults = latestPoint.ShowGameResults;
                newAIPoint.ExternalResources = latestPoint.ExternalResources;
                newAIPoint.ScrollToBottom();               
            }
            // Until this Id is set, AddConversationPoint ignores input, so a failed create resets
            // AiActivated and the next send creates the conversation again.
            newConversation.Title = conversation.Title;
            newConversation.Id = conversation.Id;
        }
        else
        {
            // Only the placeholder is removed; the user's prompt stays in the conversation.
            newConversation.AIConversationPoints.Remove(newAIPoint);
            AiActivated = false;
        }
    }
    
    [RelayCommand]
    private async Task AddConversationPoint()
    {
        // Returns while no conversation exists or its Id is not yet positive, which is the case
        // until the creating call has finished.
        if (CurrentConversation == null || CurrentConversation.Id <= 0 || CurrentConversation.Id is null || string.IsNullOrWhiteSpace(AiContent))
            return;

        AIConversationPoint userPoint = new()
        {
            UserPrompt = true,
            Text = AiContent.TrimEnd('\r'),
        };

        CurrentConversation.AIConversationPoints.Add(userPoint);
        var question = AiContent;
        AiContent = string.Empty;

        var newAIPoint = new AIConversationPoint
        {
            UserPrompt = false,
            Loading = true,
            Text = string.Empty,
        };

        CurrentConversation.AIConversationPoints.Add(newAIPoint);
        newAIPoint.ScrollToBottom();
        
        // When the service returns null, nothing below runs and the placeholder keeps its loading
        // state.
        var aiResponePoint = await _conversationService.AddConversationPoint(CurrentConversation.Id, question.TrimEnd('\r'));

        if (aiResponePoint is not null)
        {
            newAIPoint.Id = aiResponePoint.Id;
            newAIPoint.Data = aiResponePoint.Data;
            newAIPoint.Text = aiResponePoint.Text;
            newAIPoint.Loading = false;
            newAIPoint.ShowGameResults = aiResponePoint.ShowGameResults;
            newAIPoint.ExternalResources = aiResponePoint.ExternalResources;
            newAIPoint.ScrollToBottom();
        }
    }
    
    /// <summary>
    /// Puts the prompt in the input and sends it through the same path as typed text, so the input
    /// is cleared afterwards as well.
    /// </summary>
    [RelayCommand]
    private async Task SendSuggestedPrompt(string prompt)
    {
        AiContent = prompt;
        await Conversate();
    }

    [RelayCommand]
    private async Task OpenExternalResourceAsync(AIConversationPointExternalResource resource)
    {
        // Blank URLs are skipped before the MAUI launcher is asked to open them.
        if (string.IsNullOrWhiteSpace(resource.Url)) return;
        await Launcher.Default.OpenAsync(resource.Url);
    }

    #endregion

    /// <summary>
    /// Stores the chosen source's internal name in preferences even when no game is loaded.
    /// </summary>
    [RelayCommand]
    private void SourceClicked(InventoryGameSource source)
    {
        if (ActiveGame is not null)
            ActiveGame.ActiveSource = source;
        ZendaviaPreferences.SavedDetailSource = source.InternalName;
    }

    [RelayCommand]
    private async Task SetFocus(int focus)
    {
        var target = (Focus)focus;
        // Choosing the current panel again, or choosing any panel before the details have loaded,
        // does nothing.
        if (target == PageFocus || ActiveGame is null)
            return;

        switch (target)
        {
            case Focus.Recommended:
                // For example, a first visit for game 42 with results sets this to 42, so later
                // switches reuse the list; zero results leave it null, and the next switch asks
                // for up to 6 games again.
                if (_recommendedLoadedFor != ActiveGame.Id)
                {
                    var recs = await _storeService.GetDiscoverMoreGames(ActiveGame.Id, 6);
                    RecommendedGames = new ObservableCollection<PublicGameCardViewModel>(recs.Select(g => new PublicGameCardViewModel(Deps, g, ShellManagementService)));
                    _recommendedLoadedFor = recs.Count > 0 ? ActiveGame.Id : null;
                }
                break;
            case Focus.Mods:
                // The access check uses this window's popup host; a refusal returns before
                // PageFocus changes, so the page stays on its current panel.
                if (!await _zendaviaPlusGuard.TryAccessAsync(PopupHost.Window(Identifier)))
                    return;
                // Null when the game has no mod support; otherwise waits for LoadModsAsync so the
                // mod lists are filled before the panel shows.
                if (_modsLoad is not null)
                    await _modsLoad;
                break;
        }

        // Reached for every panel that was not refused, including Information, which needs no
        // loading.
        PageFocus = target;
    }

    [RelayCommand]
    public async Task Play()
    {
        // Needs both a selected source and an inventory entry; LaunchStore below calls the same
        // launcher method but needs only the source.
        if (ActiveGame?.ActiveSource is null || ActiveGame.InventoryGame is null)
            return;
        await _gameLauncherService.LaunchGameOrOpenStore(ActiveGame.ActiveSource);
    }

    [RelayCommand]
    private async Task SelectMedia(GameMedium? medium)
    {
        if (ActiveGame is null || ActiveGame.Media is null)
            return;

        await _mediaViewerService.ShowAsync(ActiveGame.Media, medium);
    }

    [RelayCommand]
    private async Task ForceSourceOwnership()
    {
        // The pattern binds source only when the active source allows forced ownership.
        if (ActiveGame is null || ActiveGame.ActiveSource is not { CanForceOwnership: true } source)
            return;

        var entitlement = await _entitlementService.CreateEntitlementAndRefreshLibraryStoreAsync(
            externalId: source.ExternalId,
            itemType: "Game",
            internalSourceName: source.InternalName,
            name: ActiveGame.Name);

        // A null entitlement ends the command without any change.
        if (entitlement is null)
            return;

        // The library store now contains entitlement.ItemId. Re-pull our record.
        var freshGame = _libraryStore.GetGameById(entitlement.ItemId);
        if (freshGame is not null)
            ActiveGame.InventoryGame = freshGame;

        // Marked playable whether or not the library store returned a fresh record.
        source.Playable = true;
    }

    [RelayCommand]
    private async Task DiscoverMore(GameDetails? game)
    {
        // Passes the given game's Id as the GameId query value for the discover page.
        await GoToPageAsync("DiscoverPage", NavigationPageName.DiscoverMore, true, new Dictionary<string, object>
        {
            { "GameId", game.Id }
        });
    }

    
    [RelayCommand]
    private async Task LaunchStore()
    {
        if (ActiveGame?.ActiveSource is null)
            return;
        await _gameLauncherService.LaunchGameOrOpenStore(ActiveGame.ActiveSource);
    }
    [RelayCommand]
    private async Task ShareGame()
    {
        if (ActiveGame is not null && ActiveGame.ActiveSource is not null)
        {
            // The link is the web root plus "/en-US/games/" plus the id; game 42 gives root +
            // "/en-US/games/42".
            await Clipboard.Default.SetTextAsync(BuildConstants.WebAppRootUrl + "/en-US/games/" + ActiveGame.Id);
        }

        // The toast stays for 3000 milliseconds.
        await _toastService.ShowAsync(Strings.Common_Actions_CopiedToClipboard, 3000);
    }
    
    [RelayCommand]
    private async Task BookmarkGame()
    {
        if (ActiveGame is not null)
        {
            // The local bookmark flag is flipped only when the service reports success, so it
            // stays in step with the stored tag.
            var result = await _productUserTagService.ExecuteAction(this.ActiveGame.Id,
                ProductUserTagActionType.ToggleBookmark);
            if (result)
                ActiveGame.TrackingOptions.Bookmarked = !ActiveGame.TrackingOptions.Bookmarked;
        }
    }

    [RelayCommand]
    private async Task DeleteGame()
    {
        if (ActiveGame is null || ActiveGame.ActiveSource is null) return;
        // Uninstalls through the currently selected source only.
        await _gameLauncherService.Uninstall(ActiveGame.ActiveSource);
    }

    [RelayCommand]
    private async Task NavigateToGameMod(GameModSummary? mod)
    {
        if (ActiveGame == null)
        {
            return;
        }
        // The mod details page gets the mod and the current game under the keys "Mod" and
        // "ActiveGame".
        await GoToPageAsync("ModDetailsPage", NavigationPageName.ModDetails, true, new Dictionary<string, object>
        {
            { "Mod", mod! },
            { "ActiveGame", ActiveGame! }
        });
    }
    
    [RelayCommand]
    private async Task ZendaviaPlusPopup()
    {
        // Navigates through the shell service using this page's Identifier and an empty parameter
        // dictionary.
        await ShellManagementService.GoToPageAsync(Identifier, "ZendaviaPlusPage", NavigationPageName.ZendaviaPlus, true, new Dictionary<string, object>());
    }
    
    [RelayCommand]
    private void Install()
    {

    }

    /// <summary>
    /// Cancel requests from focus handling run the back command with no parameter.
    /// </summary>
    public ICommand CancelCommand => BackCommand;
    public object CancelParameter => null;
}
