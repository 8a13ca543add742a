using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Models;
using Zendavia.Models.Users;
using Zendavia.Mvvm;
using Zendavia.Services.Accounts;
using Zendavia.Shared.Domain.Enums;
using Zendavia.StateManagement;
using Zendavia.ViewModels.Abstractions;
using Microsoft.Extensions.Logging;

namespace Zendavia.ViewModels;

/// <summary>
/// The friends page: the signed-in profile, and one list of users at a time (friends, received
/// requests, gamers found by search, or blocked users), paged through <see cref="FriendPageFilter"/>.
/// </summary>
public partial class FriendsViewModel : ViewModelBase
{
    /// <summary>Tab numbers as the page's buttons pass them to ChangeFocus.</summary>
    private const string FriendsTab = "0";
    private const string SearchTab = "1";
    private const string ReceivedTab = "2";
    private const string BlockedTab = "3";

    private readonly IUserService _userService;
    private readonly IUserSession _userSession;
    private bool _loaded;

    [ObservableProperty]
    public partial FamilyRole? ActiveFamilyRole { get; set; }

    [ObservableProperty]
    public partial AccountRole? ActiveRole { get; set; }

    [ObservableProperty]
    public partial ObservableCollection<UserSummary> Users { get; set; } = [];

    [ObservableProperty]
    public partial PaginationFilter FriendPageFilter { get; set; } = new();

    [ObservableProperty]
    public partial string Search { get; set; } = string.Empty;

    [ObservableProperty]
    public partial bool FocusFriends { get; set; } = true;

    /// <summary>True on both request tabs (received and search).</summary>
    [ObservableProperty]
    public partial bool FocusSearching { get; set; }

    [ObservableProperty]
    public partial bool FocusReceived { get; set; }

    [ObservableProperty]
    public partial bool FocusAddFriends { get; set; }

    [ObservableProperty]
    public partial bool FocusBlocked { get; set; }

    public FriendsViewModel(ViewModelDeps deps, IUserService userService, IUserSession userSession) : base(deps)
    {
        _userService = userService;
        _userSession = userSession;
    }

    /// <summary>
    /// Reads the signed-in profile from the session and loads the friends list once, refreshed from
    /// the API (a first-page load would read only the local store, which is empty on a cold start).
    /// </summary>
    public async Task ResumeAccountAsync()
    {
        ActiveFamilyRole = _userSession.CurrentFamilyRole;
        ActiveRole = _userSession.CurrentAccountRole;

        if (_loaded) return;
        _loaded = true;
        await LoadUsers(init: false);
    }

    [RelayCommand]
    private async Task ChangeFocus(string tab)
    {
        FocusFriends = tab == FriendsTab;
        FocusAddFriends = tab == SearchTab;
        FocusReceived = tab == ReceivedTab;
        FocusSearching = FocusAddFriends || FocusReceived;
        FocusBlocked = tab == BlockedTab;

        Users = [];
        FriendPageFilter.Reset();
        await LoadUsers(init: true);
    }

    /// <summary>Reloads the current tab's page, as the pagination control asks.</summary>
    [RelayCommand]
    private Task GetFriends() => LoadUsers(init: false);

    /// <summary>A new search text starts the current list again from page one.</summary>
    partial void OnSearchChanged(string value)
    {
        if (!_loaded) return;
        FriendPageFilter.Reset();
        LoadUsers(init: false).ContinueWith(
            t => Logger.LogError(t.Exception, "Failed to search users"),
            TaskContinuationOptions.OnlyOnFaulted);
    }

    private List<UserRelationshipRelativeStatus> CurrentStatuses()
    {
        if (FocusAddFriends) return [UserRelationshipRelativeStatus.None];
        if (FocusReceived) return [UserRelationshipRelativeStatus.ReceivedFriendRequest];
        if (FocusBlocked) return [UserRelationshipRelativeStatus.SentBlock];
        return [UserRelationshipRelativeStatus.AcceptedFriendRequest];
    }

    private async Task LoadUsers(bool init)
    {
        SetIsBusy(true);
        try
        {
            var query = new UserQuery { Statuses = CurrentStatuses(), Search = Search };
            var (filter, users) = await _userService.GetUsers(query, FriendPageFilter, init);
            FriendPageFilter = filter;
            Users = new ObservableCollection<UserSummary>(users);
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Failed to load users for the friends page");
        }
        finally
        {
            SetIsBusy(false);
        }
    }
}
