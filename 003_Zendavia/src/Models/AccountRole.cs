/*
 * Bindable model of an account role and its display data. Two read-only properties derive what an
 * avatar shows from Icon and DisplayName.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;
using Zendavia.Shared.Enums;

namespace Zendavia.Models;

/// <summary>
///     Represents a AccountRole entity.
/// </summary>
public partial class AccountRole : ZendaviaPresentationObject
{
    [ObservableProperty] private long id;
    [ObservableProperty] private Role role;

    /// <summary>
    /// HasIcon is computed from Icon, so this attribute raises HasIcon's change notification
    /// whenever Icon is set.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(HasIcon))]
    private string? icon;

    [ObservableProperty] private string displayName = string.Empty;

    [ObservableProperty] private long? solrelioSkinId;
    [ObservableProperty] private long fallbackColorIndex;

    [ObservableProperty] private string? biography;

    [ObservableProperty]private OrganizationMember? organizationMember;

    public bool HasIcon => Icon != null;

    /// <summary>
    /// A name of "Blue" gives "B", and an empty or null name gives "K".
    /// </summary>
    public string IconLetter => !string.IsNullOrEmpty(DisplayName) ? DisplayName[0].ToString() : "K";

    public AccountRole()
    {
    }
}
