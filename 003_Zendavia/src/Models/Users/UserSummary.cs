/*
 * Bindable summary of a user: display name, optional icon with a fallback color index, and the
 * relationship status, from which the flags for the view are derived. JsonIgnore keeps the derived
 * members out of JSON.
 */
using Zendavia.Mvvm;
using Zendavia.Shared.Domain.Enums;
using CommunityToolkit.Mvvm.ComponentModel;
using System.Text.Json.Serialization;

namespace Zendavia.Models.Users;

public partial class UserSummary : ZendaviaPresentationObject
{
    public Guid Id { get; set; }

    [ObservableProperty]
    private string _displayName = "";

    [ObservableProperty]
    private string _icon;

    /// <summary>
    /// Only null counts as missing, so an empty string counts as an icon. Icon changes do not raise
    /// HasIcon.
    /// </summary>
    [JsonIgnore]
    public bool HasIcon => Icon != null;

    [ObservableProperty]
    private int _fallbackColorIndex;

    /// <summary>
    /// Gives the first character of DisplayName, e.g. "Ana" gives "A", or "" when the name is null
    /// or empty. DisplayName changes do not raise it.
    /// </summary>
    [JsonIgnore]
    public string Userletter
    {
        get
        {
            if (!string.IsNullOrEmpty(DisplayName))
            {
                return DisplayName[0].ToString();
            }
            return "";
        }
    }

    /// <summary>
    /// Each change raises all six relationship flags, so bound controls update together.
    /// </summary>
    [NotifyPropertyChangedFor(nameof(NoRelation), nameof(SentRequest),
        nameof(ReceivedRequest), nameof(Friends), nameof(Blocked), nameof(CanBlock))]
    [ObservableProperty]
    private UserRelationshipRelativeStatus _relationshipStatus;
    [JsonIgnore]
    public bool NoRelation => RelationshipStatus == UserRelationshipRelativeStatus.None;
    [JsonIgnore]
    public bool SentRequest => RelationshipStatus == UserRelationshipRelativeStatus.SentFriendRequest;
    [JsonIgnore]
    public bool ReceivedRequest => RelationshipStatus == UserRelationshipRelativeStatus.ReceivedFriendRequest;
    [JsonIgnore]
    public bool Friends => RelationshipStatus == UserRelationshipRelativeStatus.AcceptedFriendRequest;
    [JsonIgnore]
    public bool Blocked => RelationshipStatus == UserRelationshipRelativeStatus.SentBlock;
    /// <summary>
    /// Blocking is offered only with no relation or an accepted friendship, not while a request is
    /// pending or a block is already sent.
    /// </summary>
    [JsonIgnore]
    public bool CanBlock => RelationshipStatus == UserRelationshipRelativeStatus.None || RelationshipStatus ==
        UserRelationshipRelativeStatus.AcceptedFriendRequest;

    /// <summary>
    /// Starts true for every new instance.
    /// </summary>
    [ObservableProperty]
    private bool _filtered = true;
}
