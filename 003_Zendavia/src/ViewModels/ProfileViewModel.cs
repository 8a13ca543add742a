/*
 * Backs a user profile page. Once navigation sets TargetProfileId, InitializeAsync loads the
 * profile, then a page of its games, its friends and its game count, and each result is assigned
 * on the main thread. The relationship commands each call UpdateUser with one action. All but
 * DeclineRequest copy the returned status into Profile, and each of them broadcasts a
 * FriendsListHasChangedMessage. Every registered instance, including the sender, maps that action
 * to a new status in Receive. Focus chooses which list, Library or Friends, Refresh reloads.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Analytics;
using Zendavia.InternalMessages.ViewModelMessages;
using Zendavia.Models;
using Zendavia.Models.Accounts.Profiles;
using Zendavia.ViewModels.Abstractions;
using LormeDor.Focus;
using Zendavia.Services.Accounts;
using Zendavia.Services.StateManagement;
using Zendavia.Mvvm;
using Zendavia.StateManagement;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.Logging;

namespace Zendavia.ViewModels;

[QueryProperty(nameof(TargetProfileId), nameof(TargetProfileId))]
public partial class ProfileViewModel : NavigationEnabledViewModelBase,
	IRecipient<FriendsListHasChangedMessage>,
	IFocusCancel,
	IFocusCommand
{
	private readonly IUserService _userService;
	private readonly IUserSession _userSession;

	/// <summary>
	/// Changing Focus raises change notices for both Is…Focused properties, so views bound to them
	/// update together.
	/// </summary>
	[ObservableProperty]
	[NotifyPropertyChangedFor(nameof(IsFriendsFocused))]
	[NotifyPropertyChangedFor(nameof(IsLibraryFocused))]
	public partial PageFocus Focus { get; set; } = PageFocus.Library;

	public bool IsFriendsFocused => Focus == PageFocus.Friends;

	public bool IsLibraryFocused => Focus == PageFocus.Library;

	[RelayCommand]
	private void SelectFocus(int focus)
	{
		// Focus can be switched only after a profile has loaded and its UnblockButton flag is
		// false. The int from the view is cast unchecked: 1 gives Library and 2 gives Friends,
		// while any other number is stored as an unnamed PageFocus value that Refresh's switch
		// ignores.
		if (Profile is not null && !Profile.UnblockButton)
			Focus = (PageFocus)focus;
	}

	/// <summary>
	/// PersonalProfile reads this value only when TargetProfileId is empty.
	/// </summary>
	[ObservableProperty]
	[NotifyPropertyChangedFor(nameof(PersonalProfile))]
	public partial long TargetAccountRoleId { get; set; } = -1;


	[ObservableProperty]
	[NotifyPropertyChangedFor(nameof(PersonalProfile))]
	public partial Guid TargetProfileId { get; set; }

	public bool PersonalProfile
	{
		// The profile counts as personal when the target id is set and equals the session's
		// profile id. Failing that, when no target id is set, TargetAccountRoleId must equal the
		// current role's id. With no current role the comparison is against null and is false;
		// with an empty id, role id -1 and current role 7, the result is false.
		get => (TargetProfileId != Guid.Empty && TargetProfileId == _userSession.ProfileId)
			   || (TargetProfileId == Guid.Empty && TargetAccountRoleId == _userSession.CurrentAccountRole?.Id);
	}

	[ObservableProperty]
	public partial ObservableCollection<ProfileGame> Games { get; set; } = [];

	[ObservableProperty]
	public partial ObservableCollection<ProfileGameAchievement> GameAchievements { get; set; } = [];

	[ObservableProperty]
	public partial ObservableCollection<ProfileFriend> Friends { get; set; } = [];

	/// <summary>
	/// Each list pages on its own filter: 14 games, 10 achievements and 50 friends per request.
	/// </summary>
	[ObservableProperty]
	public partial PaginationFilter GamesPaginationFilter { get; set; } = new()
	{
		PageSize = 14,
	};

	[ObservableProperty]
	public partial PaginationFilter AchievementsPaginationFilter { get; set; } = new()
	{
		PageSize = 10,
	};


	[ObservableProperty]
	public partial PaginationFilter FriendsPaginationFilter { get; set; } = new()
	{
		PageSize = 50,
	};

	[ObservableProperty]
	public partial int GamesCount { get; set; }

	[ObservableProperty]
	public partial int FriendsCount { get; set; }

	[ObservableProperty]
	public partial Profile? Profile { get; set; }

	public ProfileViewModel(ViewModelDeps deps,
		IShellManagementService shellManagementService,
		IUserService userService,
		IUserSession userSession)
		: base(deps, shellManagementService)
	{
		_userService = userService;
		_userSession = userSession;

		// Registering through IRecipient means Receive also runs for messages this instance sends
		// itself.
		Deps.Messenger.Register(this);
	}

	/// <summary>The page loads the target profile once navigation has set TargetProfileId.</summary>
	public override Task InitializeAsync() => GetProfile();

	public async Task GetProfile()
	{
		try
		{
			// With no target id yet, nothing loads and the busy flag is never set.
			if (TargetProfileId == Guid.Empty)
				return;

			SetIsBusy(true);

			var profile = await _userService.GetProfileById(TargetProfileId);
			// When the profile is not found, the earlier Profile and lists stay as they were;
			// finally still clears the busy flag.
			if (profile is null)
				return;

			await Deps.Dispatcher.InvokeOnMainThreadAsync(() => Profile = profile);
			if (Profile is null)
				return;

			var games = await _userService.GetGames(Profile.Id, GamesPaginationFilter);
			await Deps.Dispatcher.InvokeOnMainThreadAsync(() => Games = new ObservableCollection<ProfileGame>(games));

			var friends = await _userService.GetFriends(Profile.Id, FriendsPaginationFilter);
			await Deps.Dispatcher.InvokeOnMainThreadAsync(() => Friends = [.. friends]);

			var gamesCount = await _userService.GetGamesCount(Profile.Id);
			// A null count from the service shows as 0. FriendsCount is the size of the loaded
			// friends page, not a server total.
			GamesCount = gamesCount ?? 0;
			FriendsCount = friends.Count;
		}
		catch (Exception ex)
		{
			// Any failing call is logged and swallowed. Whatever was assigned before the failure
			// stays, for example a new Profile next to the old Friends.
			Logger.LogError(ex, "Failed to load profile");
		}
		finally
		{
			SetIsBusy(false);
		}
	}

	/// <summary>
	/// The id travels under the TargetProfileId key, which the QueryProperty attribute binds onto
	/// the new page's property.
	/// </summary>
	[RelayCommand]
	private async Task GoToProfile(Guid id)
	{
		// The friend's profile is pushed over this one, which is the same page, so duplicates are allowed.
		await GoToPageAsync("ProfilePage", NavigationPageName.UserProfile, true, new Dictionary<string, object?>
		{
			[nameof(TargetProfileId)] = id,
		}, allowDuplicates: true);
	}

	[RelayCommand]
	public async Task AddFriend()
	{
		if (Profile is null)
			return;

		// A null summary means no local change and no broadcast.
		var summary = await _userService.UpdateUser(TargetProfileId, new(Shared.Domain.Enums.RelationshipActionType.SendFriendRequest));
		if (summary is null)
			return;

		Profile.RelationshipStatus = summary.RelationshipStatus;
		// When the payload's user id is empty or matches, this instance's own Receive runs as
		// well. It queues a status taken from the action mapping, written on the main thread after
		// the server's value.
		Deps.Messenger.Send(new FriendsListHasChangedMessage(new FriendsListChangedPayload(Shared.Domain.Enums.RelationshipActionType.SendFriendRequest)));
	}

	[RelayCommand]
	public async Task CancelRequest()
	{
		if (Profile is null)
			return;
		var summary = await _userService.UpdateUser(TargetProfileId, new(Shared.Domain.Enums.RelationshipActionType.CancelFriendRequest));
		if (summary is null)
			return;

		Profile.RelationshipStatus = summary.RelationshipStatus;
		Deps.Messenger.Send(new FriendsListHasChangedMessage(new FriendsListChangedPayload(Shared.Domain.Enums.RelationshipActionType.CancelFriendRequest)));
	}

	[RelayCommand]
	public async Task BlockUser()
	{
		if (Profile is null)
			return;

		var summary = await _userService.UpdateUser(TargetProfileId, new(Shared.Domain.Enums.RelationshipActionType.Block));
		if (summary is null)
			return;

		Profile.RelationshipStatus = summary.RelationshipStatus;
		// Only a confirmed SentBlock wipes the local counts, icon, lists and all three paging
		// filters. Any other status updates the status alone.
		if (Profile.RelationshipStatus == Shared.Domain.Enums.UserRelationshipRelativeStatus.SentBlock)
		{
			Profile.FriendCount = 0;
			Profile.GameCount = 0;
			Profile.Icon = null;

			Games.Clear();
			GameAchievements.Clear();
			Friends.Clear();
			GamesPaginationFilter.Reset();
			AchievementsPaginationFilter.Reset();
			FriendsPaginationFilter.Reset();
		}

		Deps.Messenger.Send(new FriendsListHasChangedMessage(new FriendsListChangedPayload(Shared.Domain.Enums.RelationshipActionType.Block)));
	}

	[RelayCommand]
	public async Task AcceptRequest()
	{
		if (Profile is null)
			return;

		var summary = await _userService.UpdateUser(TargetProfileId, new(Shared.Domain.Enums.RelationshipActionType.AcceptFriendRequest));
		if (summary is null)
			return;

		Profile.RelationshipStatus = summary.RelationshipStatus;
		// The friends list is reloaded because accepting changes it; it is reloaded before the
		// broadcast.
		await RefreshFriends();
		Deps.Messenger.Send(new FriendsListHasChangedMessage(new FriendsListChangedPayload(Shared.Domain.Enums.RelationshipActionType.AcceptFriendRequest)));
	}

	[RelayCommand]
	public async Task DeclineRequest()
	{
		if (Profile is null)
			return;
		// Unlike the other commands, the summary's status is not copied. The status changes only
		// through Receive, which maps a decline to None.
		var summary = await _userService.UpdateUser(TargetProfileId, new(Shared.Domain.Enums.RelationshipActionType.DeclineFriendRequest));
		if (summary is null)
			return;
		Deps.Messenger.Send(new FriendsListHasChangedMessage(new FriendsListChangedPayload(Shared.Domain.Enums.RelationshipActionType.DeclineFriendRequest)));
	}

	[RelayCommand]
	public async Task UnblockUser()
	{
		if (Profile is null)
			return;

		var summary = await _userService.UpdateUser(TargetProfileId, new(Shared.Domain.Enums.RelationshipActionType.Unblock));
		if (summary is null)
			return;

		Profile.RelationshipStatus = summary.RelationshipStatus;
		// A full GetProfile runs only when the status is back to None. That refills the lists and
		// counts that blocking cleared.
		if (Profile.RelationshipStatus == Shared.Domain.Enums.UserRelationshipRelativeStatus.None)
			await GetProfile();

		Deps.Messenger.Send(new FriendsListHasChangedMessage(new FriendsListChangedPayload(Shared.Domain.Enums.RelationshipActionType.Unblock)));
	}

	[RelayCommand]
	public async Task UnFriendUser()
	{
		if (Profile is null)
			return;

		var summary = await _userService.UpdateUser(TargetProfileId, new(Shared.Domain.Enums.RelationshipActionType.RemoveFriend));
		if (summary is null)
			return;

		Profile.RelationshipStatus = summary.RelationshipStatus;
		await RefreshFriends();
		Deps.Messenger.Send(new FriendsListHasChangedMessage(new FriendsListChangedPayload(Shared.Domain.Enums.RelationshipActionType.RemoveFriend)));
	}

	[RelayCommand]
	private async Task Refresh()
	{
		// Library reloads games straight onto the property without the dispatcher. Friends reloads
		// and sets Profile.FriendCount to the size of that page. Any other Focus value does
		// nothing.
		switch (Focus)
		{
			case PageFocus.Library:
				if (Profile is null)
					return;
				var games = await _userService.GetGames(Profile.Id, GamesPaginationFilter);
				Games = new ObservableCollection<ProfileGame>(games);
				break;

			case PageFocus.Friends:
				await RefreshFriends();
				if (Profile is not null)
					Profile.FriendCount = Friends.Count;
				break;
		}
	}

	private async Task RefreshFriends()
	{
		// The request uses TargetProfileId and the current paging filter, so after a block it uses
		// the reset filter.
		var friends = await _userService.GetFriends(TargetProfileId, FriendsPaginationFilter);
		Friends = new ObservableCollection<ProfileFriend>(friends);
	}

	/// <summary>
	/// Messages are ignored until a profile is loaded. A payload naming another user is ignored,
	/// while an empty user id applies to every recipient.
	/// </summary>
	public void Receive(FriendsListHasChangedMessage msg)
	{
		var payload = msg.Value;
		if (payload is null || Profile is null)
			return;
		if (payload.UserId != Guid.Empty && payload.UserId != TargetProfileId)
			return;

		// The update is queued on the main thread and not awaited, so the caller continues before
		// the status changes.
		Deps.Dispatcher.BeginInvokeOnMainThread(() =>
		{
			// Actions outside this mapping keep the current status. Block maps to SentBlock here,
			// but unlike BlockUser it clears no lists.
			Profile.RelationshipStatus = payload.Action switch
			{
				Shared.Domain.Enums.RelationshipActionType.SendFriendRequest => Shared.Domain.Enums.UserRelationshipRelativeStatus.SentFriendRequest,
				Shared.Domain.Enums.RelationshipActionType.CancelFriendRequest => Shared.Domain.Enums.UserRelationshipRelativeStatus.None,
				Shared.Domain.Enums.RelationshipActionType.AcceptFriendRequest => Shared.Domain.Enums.UserRelationshipRelativeStatus.AcceptedFriendRequest,
				Shared.Domain.Enums.RelationshipActionType.DeclineFriendRequest => Shared.Domain.Enums.UserRelationshipRelativeStatus.None,
				Shared.Domain.Enums.RelationshipActionType.RemoveFriend => Shared.Domain.Enums.UserRelationshipRelativeStatus.None,
				Shared.Domain.Enums.RelationshipActionType.Block => Shared.Domain.Enums.UserRelationshipRelativeStatus.SentBlock,
				Shared.Domain.Enums.RelationshipActionType.Unblock => Shared.Domain.Enums.UserRelationshipRelativeStatus.None,
				_ => Profile.RelationshipStatus
			};
		});
	}

	/// <summary>
	/// The focus-cancel gesture runs back navigation with no parameter.
	/// </summary>
	public ICommand CancelCommand => BackCommand;
	public object? CancelParameter => null;
	/// <summary>
	/// The explicit values 1 and 2 are the ints the view passes to SelectFocus.
	/// </summary>
	public enum PageFocus
	{
		Library = 1,
		Friends = 2
	}
}
