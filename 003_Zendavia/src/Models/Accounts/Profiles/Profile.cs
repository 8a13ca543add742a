/*
 * Holds a user profile for data binding: CommunityToolkit's source generator turns each
 * [ObservableProperty] field into a public property that raises change notifications.
 * RelationshipStatus drives seven computed button flags, each mapping one or more relationship
 * states to whether an action should show. The flags, HasIcon and IconLetter are computed from
 * other properties and carry no state of their own, and JsonIgnore keeps the flags and IconLetter
 * out of JSON.
 */
namespace Zendavia.Models.Accounts.Profiles;

using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;
using Zendavia.Shared.Domain.Enums;
using Zendavia.Shared.Domain.Enums.EntityIds;
using Zendavia.Shared.Enums;
using UserRelationshipRelativeStatus = Zendavia.Shared.Domain.Enums.UserRelationshipRelativeStatus;
using System.Text.Json.Serialization;

public partial class Profile : ZendaviaPresentationObject
{
    #region icon

    [ObservableProperty]
    private Guid id;

    [ObservableProperty]
    private bool isPrivate;

    [ObservableProperty]
    private string? icon;

    /// <summary>
    /// Only null counts as no icon, so an empty string still reports HasIcon as true.
    /// </summary>
    public bool HasIcon => Icon is not null;

    #endregion

    #region names

    [ObservableProperty]
    private string displayName = string.Empty;

    [ObservableProperty]
    private AgeGroupId? ageGroupId;

    #endregion

    #region options

    [ObservableProperty]
    private bool libraryVisible;

    [ObservableProperty]
    private bool friendsListVisible;

    #endregion

    #region socials

    [ObservableProperty]
    private string? biography;

    #endregion

    #region fields

    [ObservableProperty]
    private long fallbackColorIndex;

    [ObservableProperty]
    private Role role;

    #endregion

    #region relationships

    /// <summary>
    /// Each button flag reads this value, so all seven are listed for notification; a new flag left
    /// off this list would keep showing its old visibility after a status change.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(AddButton))]
    [NotifyPropertyChangedFor(nameof(BlockButton))]
    [NotifyPropertyChangedFor(nameof(RemoveButton))]
    [NotifyPropertyChangedFor(nameof(CancelButton))]
    [NotifyPropertyChangedFor(nameof(AcceptButton))]
    [NotifyPropertyChangedFor(nameof(DeclineButton))]
    [NotifyPropertyChangedFor(nameof(UnblockButton))]
    private UserRelationshipRelativeStatus relationshipStatus;

    [ObservableProperty]
    private int friendCount;

    [ObservableProperty]
    private int gameCount;

    [ObservableProperty]
    private int gameAchievementScore;

    /// <summary>
    /// Add appears only for None, so a pending or requested pair is never offered a second
    /// request.
    /// </summary>
    [JsonIgnore]
    public bool AddButton => RelationshipStatus is UserRelationshipRelativeStatus.None;

    /// <summary>
    /// Block stays visible for None and the friend and request states, and is hidden once either
    /// side has blocked.
    /// </summary>
    [JsonIgnore]
    public bool BlockButton => RelationshipStatus is not UserRelationshipRelativeStatus.SentBlock and not UserRelationshipRelativeStatus.ReceivedBlock;

    /// <summary>
    /// Remove shows only for AcceptedFriendRequest, so a pending request is cancelled rather than
    /// removed.
    /// </summary>
    [JsonIgnore]
    public bool RemoveButton => RelationshipStatus is UserRelationshipRelativeStatus.AcceptedFriendRequest;

    [JsonIgnore]
    public bool CancelButton => RelationshipStatus is UserRelationshipRelativeStatus.SentFriendRequest;

    /// <summary>
    /// Accept and Decline share this condition, so ReceivedFriendRequest shows both together.
    /// </summary>
    [JsonIgnore]
    public bool AcceptButton => RelationshipStatus is UserRelationshipRelativeStatus.ReceivedFriendRequest;

    [JsonIgnore]
    public bool DeclineButton => RelationshipStatus is UserRelationshipRelativeStatus.ReceivedFriendRequest;

    /// <summary>
    /// Only the blocker sees Unblock; ReceivedBlock shows neither Block nor Unblock.
    /// </summary>
    [JsonIgnore]
    public bool UnblockButton => RelationshipStatus is UserRelationshipRelativeStatus.SentBlock;

    #endregion

    /// <summary>
    /// Takes the first character of DisplayName, so "Ana" gives "A"; a null or empty name gives the
    /// fixed letter "K".
    /// </summary>
    [JsonIgnore]
    public string IconLetter
    {
        get
        {
            return !string.IsNullOrEmpty(DisplayName) ? DisplayName[0].ToString() : "K";
        }
    }
}
