/*
 * Holds one friend-list entry for data binding, with generated observable properties like
 * Profile's but fewer fields and no button flags, so a change to RelationshipStatus notifies no
 * other property.
 */
namespace Zendavia.Models.Accounts.Profiles;

using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;
using Zendavia.Shared.Domain.Enums;
using System.Text.Json.Serialization;

public partial class ProfileFriend : ZendaviaPresentationObject
{
    [ObservableProperty]
    private Guid friendId;

    [ObservableProperty]
    private string? icon;

    #region names

    [ObservableProperty]
    private string displayName = string.Empty;

    #endregion

    #region fields

    [ObservableProperty]
    private long fallbackColorIndex;

    #endregion

    #region relationships

    [ObservableProperty]
    private UserRelationshipRelativeStatus relationshipStatus;

    #endregion

    /// <summary>
    /// A name like "Ana" gives "A"; a null or empty name falls back to "F".
    /// </summary>
    [JsonIgnore]
    public string IconLetter
    {
        get
        {
            return !string.IsNullOrEmpty(DisplayName) ? DisplayName[0].ToString() : "F";
        }
    }
}
