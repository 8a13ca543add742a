/*
 * Drives an AI game-discovery chat page: the user starts or continues a conversation with a
 * conversation service, picks one of up to four suggested queries, reopens past conversations, and
 * hovers games to see their details. Navigation can hand in a prompt or a search text through
 * query properties, and their change handlers start a chat once per delivered value. Each chat
 * command adds the user's point and a loading reply point at once, then fills that reply in place
 * when the service answers. Messenger registrations reset the chat when the role, profile or skin
 * changes. Hovering a game fetches its details in the background and drops replies for a game no
 * longer hovered.
 */
using System.Windows.Input;
using AsyncAwaitBestPractices;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Zendavia.Analytics;
using Zendavia.Controls.Popups;
using Zendavia.InternalMessages.StateMessages;
using Zendavia.Models;
using Zendavia.Models.Accounts;
using Zendavia.Models.Search.Gamers;
using Zendavia.Models.Users;
using Zendavia.Mvvm;
using Zendavia.Resources.Strings;
using Zendavia.Services;
using Zendavia.Services.Accounts;
using Zendavia.Services.Appearance;
using Zendavia.Services.Popups;
using Zendavia.Services.StateManagement;
using Zendavia.Shared.Enums;
using Zendavia.Stores;
using Zendavia.StateManagement;
using Zendavia.ViewModels.Abstractions;
using LormeDor.Focus;
using Microsoft.Extensions.DependencyInjection;

namespace Zendavia.ViewModels.Gamers;

[QueryProperty(nameof(IncomingPrompt), nameof(IncomingPrompt))]
[QueryProperty(nameof(IncomingSearch), nameof(IncomingSearch))]
public partial class AISearchViewModel : NavigationEnabledViewModelBase, IFocusCancel, IFocusCommand
{
    private readonly IAIConversationService _conversationService;
    private readonly IKaiQueryService _queryService;
    private readonly IStoreService _storeService;
    private readonly ILibraryStore _libraryStore;
    private readonly IUserSession _userSession;
    private readonly IZendaviaPopupPresenter _popupPresenter;
    private readonly IAppearanceService _appearanceService;
    /// <summary>
    /// Set when a navigation value started the chat; RefreshChat reads it to decide whether to
    /// navigate back, and both RefreshChat and ClearState reset it.
    /// </summary>
    private bool _chatOpenedFromExternalSource;

    /// <summary>
    /// The prompt or search a navigation last brought. Shell hands a page its navigation values
    /// again whenever the page comes back to the front (a popup over it closed, a page above it
    /// popped); those were taken already and must not restart the chat.
    /// </summary>
    private object? _takenIncoming;

    [ObservableProperty] private bool isLoading;

    [ObservableProperty] private KaiQuery incomingPrompt = new();

    [ObservableProperty] private string incomingSearch = string.Empty;

    [ObservableProperty] private bool aiActivated;

    [ObservableProperty] private string currentRoleName = "";

    [ObservableProperty] private AIConversation? currentConversation;

    [ObservableProperty] private PaginationFilter filter = new();

    [ObservableProperty] private List<AIConversation> pastConversations = [];

    [ObservableProperty] private string searchContent = string.Empty;

    [ObservableProperty] private KaiQueryPage? queryPage;

    /// <summary>
    /// PlainOne to PlainFour hold the first four plain suggested queries; each notifies its IsOne
    /// to IsFour flag so the view can tell a filled slot from an empty one.
    /// </summary>
    [NotifyPropertyChangedFor(nameof(IsOne))] [ObservableProperty]
    private KaiQuery? plainOne;

    [NotifyPropertyChangedFor(nameof(IsTwo))] [ObservableProperty]
    private KaiQuery? plainTwo;

    [NotifyPropertyChangedFor(nameof(IsThree))] [ObservableProperty]
    private KaiQuery? plainThree;

    [NotifyPropertyChangedFor(nameof(IsFour))] [ObservableProperty]
    private KaiQuery? plainFour;

    /// <summary>
    /// A change here starts or clears the detail fetch in OnHoveredAiGameChanged, and
    /// HasActiveDetailedGame depends on both this and ActiveDetailedGame.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(HasActiveDetailedGame))]
    private SearchGame? hoveredAiGame;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(HasActiveDetailedGame))]
    private AiGameDetails? activeDetailedGame;

    [ObservableProperty] private string objectString = string.Empty;

    [ObservableProperty] private bool isAiBusy;

    public AISearchViewModel(ViewModelDeps deps, IAIConversationService conversationService,
        IKaiQueryService queryService,
        IShellManagementService shellManagementService, IStoreService storeService,
        [FromKeyedServices(LibraryType.General)] ILibraryStore libraryStore,
        IUserSession userSession,
        IZendaviaPopupPresenter popupPresenter,
        IAppearanceService appearanceService)
        : base(deps, shellManagementService)
    {
        _conversationService = conversationService;
        _queryService = queryService;
        _storeService = storeService;
        _libraryStore = libraryStore;
        _userSession = userSession;
        _popupPresenter = popupPresenter;
        _appearanceService = appearanceService;

        // The messages are registered with this instance as recipient; a role change, a profile
        // selection and a skin change all end in ClearState, the first through HandleRoleChange.
        Deps.Messenger.Register<UserRoleChangedMessage>(this, (_, _) => HandleRoleChange());
        Deps.Messenger.Register<UserProfileSelectedMessage>(this, (_, _) => ClearState());
        Deps.Messenger.Register<ActiveSkinChangedMessage>(this, (_, _) => ClearState());
    }

    public override async Task InitializeAsync()
    {
        // Falls back to the localized gamer role name when the session has no family role.
        CurrentRoleName = _userSession.CurrentFamilyRole?.FamilyName ?? Strings.Common_Roles_Gamer;

        QueryPage = await _queryService.GetKaiQueries();
        // ElementAtOrDefault gives null for a missing slot, so with two plain queries PlainThree
        // and PlainFour are null and IsThree and IsFour are false.
        PlainOne = QueryPage?.PlainQueries?.ElementAtOrDefault(0);
        PlainTwo = QueryPage?.PlainQueries?.ElementAtOrDefault(1);
        PlainThree = QueryPage?.PlainQueries?.ElementAtOrDefault(2);
        PlainFour = QueryPage?.PlainQueries?.ElementAtOrDefault(3);
    }

    public void Refresh()
    {
        CurrentRoleName = _userSession.CurrentFamilyRole?.FamilyName ?? Strings.Common_Roles_Gamer;
        // AiName is computed from the active skin and has no notifying field of its own, so its
        // change is raised by hand here.
        OnPropertyChanged(nameof(AiName));
    }

    public void ClearState()
    {
        // The suggested queries are kept. Setting HoveredAiGame to null also clears
        // ActiveDetailedGame through its change handler, but only when a game was hovered.
        CurrentConversation = null;
        SearchContent = string.Empty;
        HoveredAiGame = null;
        _chatOpenedFromExternalSource = false;
        // Forgetting the taken value lets the same prompt or search start a chat again after a
        // reset.
        _takenIncoming = null;
        Filter = new PaginationFilter();
        PastConversations = [];
        AiActivated = false;
        IsLoading = false;
    }

    public string AiName => _appearanceService.ActiveSkin.CommonName;

    #region Computed

    public bool IsOne => PlainOne != null;

    public bool IsTwo => PlainTwo != null;

    public bool IsThree => PlainThree != null;

    public bool IsFour => PlainFour != null;

    /// <summary>
    /// Details show only while a game is still hovered, so a reply kept for an earlier hover is not
    /// shown after the hover ends.
    /// </summary>
    public bool HasActiveDetailedGame => ActiveDetailedGame != null && HoveredAiGame != null;

    #endregion

    #region Actions

    partial void OnIncomingPromptChanged(KaiQuery value)
    {
        // The reference check skips the same KaiQuery object that Shell delivers again when the
        // page returns to the front.
        if (string.IsNullOrEmpty(value.Query) || ReferenceEquals(value, _takenIncoming))
        {
            return;
        }

        // The null-conditional comparison is false when there is no conversation, so only a chat
        // that already has points is cleared.
        if (CurrentConversation?.AIConversationPoints.Count > 0)
        {
            ClearState();
        }

        // These are set after ClearState, which would otherwise reset them.
        _chatOpenedFromExternalSource = true;
        _takenIncoming = value;
        SearchContent = value.Query;
        CreateSuggestedConversationCommand.Execute(value);
        // Replacing the property with a fresh object lets a later navigation deliver a new prompt.
        IncomingPrompt = new KaiQuery();
    }

    partial void OnIncomingSearchChanged(string value)
    {
        // String equality against the stored object ignores the same text delivered again until
        // the state is cleared.
        if (string.IsNullOrWhiteSpace(value) || value.Equals(_takenIncoming))
        {
            return;
        }

        if (CurrentConversation?.AIConversationPoints.Count > 0)
        {
            ClearState();
        }

        _chatOpenedFromExternalSource = true;
        _takenIncoming = value;
        SearchContent = value.Trim();
        // CreateConversation reads SearchContent, so the trimmed text is put there first.
        CreateConversationCommand.Execute(null);
        IncomingSearch = string.Empty;
    }

    partial void OnHoveredAiGameChanged(SearchGame? oldValue, SearchGame? newValue)
    {
        // An Id of 0 is treated as no game, as is null, and clears the shown details; the fetch
        // runs without being awaited.
        if (newValue is { Id: not 0 })
            GetAiGameDetails(newValue.Id).SafeFireAndForget();
        else
            ActiveDetailedGame = null;
    }

    private async Task GetAiGameDetails(long id)
    {
        // The hovered game is captured so a reply can be checked against whatever is hovered when
        // it arrives.
        var requestedFor = HoveredAiGame;
        var rating = requestedFor?.Rating;
        // When the role has an age group and the game's rating is not allowed for it, the
        // restriction popup is shown and no details are fetched.
        if (rating is not null && _userSession.CurrentFamilyRole?.AgeGroupId is var ageGroupId && ageGroupId.HasValue
                               && !AgeGroupRatingFilter.IsAllowed(ageGroupId.Value, rating.Id))
        {
            await _popupPresenter.ShowAsync<GameRestrictionPopup>(PopupHost.Active);
            return;
        }

        var details = await _storeService.GetAiGameDetails(id);
        // Drops a stale reply: hover game A then game B, and when A's details arrive HoveredAiGame
        // is B, so A's details are never shown.
        if (!ReferenceEquals(HoveredAiGame, requestedFor))
        {
            return;
        }

        ActiveDetailedGame = details;
        if (ActiveDetailedGame is not null)
        {
            // Attaches the matching entry from the general library store, looked up by the game's
            // id.
            ActiveDetailedGame.InventoryGame = _libraryStore.GetGameById(ActiveDetailedGame.Id);
        }
    }

    [RelayCommand]
    public void CloseDetails()
    {
        // Clearing the hover also clears the details through OnHoveredAiGameChanged.
        HoveredAiGame = null;
    }

    [RelayCommand]
    private async Task CreateConversation()
    {
        if (string.IsNullOrWhiteSpace(SearchContent))
        {
            return;
        }

        AiActivated = true;
        // An Id of 0 marks a conversation not yet saved; HandleSearch and AddConversationPoint
        // treat an Id that is null or not above 0 as having no saved conversation.
        var newConversation = new AIConversation { Id = 0, Title = "" };
        var newUserPoint = new AIConversationPoint
            { UserPrompt = true, Text = SearchContent.TrimEnd('\r') };
        newConversation.AIConversationPoints.Add(newUserPoint);
        CurrentConversation = newConversation;
        // The text is copied before the input box is cleared, since the service call below needs
        // it.
        var currentSearch = SearchContent;
        SearchContent = string.Empty;
        // A loading placeholder is shown at once and filled in place when the reply arrives; if
        // the service returns null it is removed and AiActivated is reset.
        var newAIPoint = new AIConversationPoint { UserPrompt = false, Loading = true, Text = "" };
        newConversation.AIConversationPoints.Add(newAIPoint);
        newAIPoint.ScrollToBottom();
        var result = await _conversationService.CreateConversation(currentSearch.TrimEnd('\r'),
            AIConversationMode.GameDiscovery);
        if (result is not null)
        {
            var point = result.AIConversationPoints.Last();
            if (point is not null)
            {
                newAIPoint.Id = point.Id;
                newAIPoint.Text = point.Text;
                newAIPoint.Data = point.Data;
                newAIPoint.Loading = false;
                newAIPoint.ShowGameResults = point.ShowGameResults;
                newAIPoint.ScrollToBottom();
            }

            // Taking the service's Id makes later sends go through AddConversationPoint instead of
            // starting a new conversation.
            newConversation.Title = result.Title;
            newConversation.Id = result.Id;
        }
        else
        {
            newConversation.AIConversationPoints.Remove(newAIPoint);
            AiActivated = false;
        }
    }

    [RelayCommand]
    private async Task AddConversationPoint()
    {
        // A follow-up needs a saved conversation id and non-blank input; otherwise nothing is
        // added.
        if (CurrentConversation == null || CurrentConversation.Id is null or <= 0 || string.IsNullOrWhiteSpace(SearchContent))
        {
            return;
        }

        var newPoint = new AIConversationPoint { UserPrompt = true, Text = SearchContent.TrimEnd('\r') };
        CurrentConversation.AIConversationPoints.Add(newPoint);
        var currentSearch = SearchContent;
        SearchContent = string.Empty;
        var newAIPoint = new AIConversationPoint { UserPrompt = false, Loading = true, Text = "" };
        CurrentConversation.AIConversationPoints.Add(newAIPoint);
        newAIPoint.ScrollToBottom();
        var result = await _conversationService.AddConversationPoint(CurrentConversation.Id,
            currentSearch.TrimEnd('\r'));
        if (result is not null)
        {
            // The reply fills the placeholder added above, so the view's list keeps the same item
            // and only its content changes.
            newAIPoint.Id = result.Id;
            newAIPoint.Data = result.Data;
            newAIPoint.Text = result.Text;
            newAIPoint.Loading = false;
            newAIPoint.ShowGameResults = result.ShowGameResults;
            newAIPoint.ScrollToBottom();
        }
    }

    [RelayCommand]
    private async Task LoadPastConversation(long conversationId)
    {
        // On a null result the current conversation and AiActivated stay as they were.
        var result = await _conversationService.GetPastConversation(conversationId);
        if (result is not null)
        {
            // Loading is the client's own state, which the mapping leaves set: these replies are all in.
            foreach (var point in result.AIConversationPoints)
                point.Loading = false;
            CurrentConversation = result;
            AiActivated = true;
        }
    }

    [RelayCommand]
    public async Task HandleSearch()
    {
        SearchContent = SearchContent.Trim();
        SearchContent = SearchContent.TrimEnd('\r');
        // Routes the send: with no saved conversation a new one is created, otherwise the text is
        // added to the current one.
        if (CurrentConversation == null || CurrentConversation.Id is null or <= 0)
        {
            await CreateConversation();
        }
        else
        {
            await AddConversationPoint();
        }
    }

    [RelayCommand]
    private async Task LoadPaginatedPastConversations()
    {
        // Replaces the list with the page chosen by Filter; ClearState resets Filter to a new one.
        PastConversations = await _conversationService.GetPaginatedPastConversations(Filter);
    }

    [RelayCommand]
    private async Task CreateSuggestedConversation(KaiQuery? kaiQuery)
    {
        // A suggested conversation has no user point; only the reply placeholder is added, and the
        // service is asked by the query's id.
        if (kaiQuery is null)
        {
            return;
        }

        if (!string.IsNullOrEmpty(SearchContent))
        {
            SearchContent = string.Empty;
        }

        AiActivated = true;

        var newConversation = new AIConversation { Id = 0, Title = "" };
        CurrentConversation = newConversation;

        var newAIPoint = new AIConversationPoint { UserPrompt = false, Loading = true, Text = "" };
        newConversation.AIConversationPoints.Add(newAIPoint);
        newAIPoint.ScrollToBottom();

        var result = await _conversationService.CreateSuggestedConversation(kaiQuery.Id);

        if (result is not null)
        {
            var point = result.AIConversationPoints.Last();
            if (point is not null)
            {
                newAIPoint.Id = point.Id;
                newAIPoint.Text = point.Text;
                newAIPoint.Data = point.Data;
                newAIPoint.Loading = false;
                newAIPoint.ShowGameResults = point.ShowGameResults;
            }

            // Only the id is taken from the result; the title stays empty.
            newConversation.Id = result.Id;
            newAIPoint.ScrollToBottom();
        }
    }

    [RelayCommand]
    public async Task RefreshChat()
    {
        // The flag is read before it is reset, so the back navigation below still knows how the
        // chat was opened.
        var openedFromExternal = _chatOpenedFromExternalSource;
        _chatOpenedFromExternalSource = false;
        _takenIncoming = null;

        AiActivated = false;
        SearchContent = string.Empty;
        // The conversation is replaced with a new empty one rather than set to null, unlike
        // ClearState.
        CurrentConversation = new AIConversation();
        HoveredAiGame = null;

        if (openedFromExternal)
        {
            // Returns to the page that sent the prompt or search only when the chat was opened
            // that way.
            await ShellManagementService.GoBackAsync(Identifier, "..");
        }
    }

    /// <summary>
    /// The focus cancel action maps to RefreshChat with no parameter.
    /// </summary>
    public ICommand CancelCommand => RefreshChatCommand;
    public object? CancelParameter => null;

    [RelayCommand]
    private async Task ViewAll(AIConversationPoint point)
    {
        // Opens the results page for one reply, passing the point's id as ActiveId.
        await GoToPageAsync("AISearchAllPage", NavigationPageName.AiChatResults, true, new Dictionary<string, object>
            {
                { "ActiveId", point.Id }
            });
    }

    #endregion

    #region Utilities

    private void HandleRoleChange()
    {
        // Only the chat state is reset here; the role name shown is updated by Refresh or
        // InitializeAsync.
        ClearState();
    }

    #endregion
}
