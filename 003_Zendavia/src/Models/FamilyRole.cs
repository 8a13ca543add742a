using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;
using Zendavia.Shared.Domain.Enums;
using Zendavia.Shared.Domain.Enums.EntityIds;
using Zendavia.Shared.Enums;

namespace Zendavia.Models;

/// <summary>
/// Represents a FamilyRole used when selecting which profile to use.
/// Supports per-profile PIN management and kai access indication.
/// </summary>
public partial class FamilyRole : ZendaviaPresentationObject
{
    #region Observable Properties

    /// <summary>
    /// Identifies the profile independently of its display fields. Two roles sharing a FamilyName
    /// or avatar are still told apart by this value.
    /// </summary>
    [ObservableProperty]
    public partial Guid ProfileId { get; set; }

    /// <summary>
    /// Feeds ProfileAgeTypeDisplayName through the change hook below instead of through
    /// NotifyPropertyChangedFor.
    /// </summary>
    [ObservableProperty]
    public partial FamilyType ProfileAgeType { get; set; }

    /// <summary>
    /// IsPrimaryProfile is computed from this value, so each change also raises a notification for
    /// it. Without that, primary-only UI would keep showing the previous state.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsPrimaryProfile))]
    public partial ProfileType ProfileType { get; set; }

    /// <summary>
    /// A short biography or description for this profile.
    /// </summary>
    [ObservableProperty]
    public partial string? Biography { get; set; }

    /// <summary>
    /// Display name of the profile's linked family, if any.
    /// </summary>
    [ObservableProperty]
    public partial string? FamilyName { get; set; }

    /// <summary>
    /// True if this profile has a PIN set.
    /// </summary>
    [ObservableProperty]
    public partial bool HasPin { get; set; }

    /// <summary>
    /// True if this is the currently active profile.
    /// </summary>
    [ObservableProperty]
    public partial bool IsCurrentProfile { get; set; }

    /// <summary>
    /// Full URL for the avatar image associated with this family role.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(HasProfileImage))]
    public partial string? ProfileImageUrl { get; set; }

    /// <summary>
    /// The ID of the age group this profile belongs to.
    /// </summary>
    [ObservableProperty]
    public partial AgeGroupId AgeGroupId { get; set; }

    /// <summary>
    /// Parental control flags for this profile.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(HasKaiAccess))]
    public partial IReadOnlyCollection<ParentalControlAction> ParentalControls { get; set; } = [];

    #endregion Observable Properties

    #region Computed Properties

    /// <summary>
    /// True if the parental controls allow access to kai content.
    /// </summary>
    public bool HasKaiAccess => ParentalControls.Contains(ParentalControlAction.KaiAccess);

    /// <summary>
    /// Display name for the age type.
    /// </summary>
    public string ProfileAgeTypeDisplayName => ProfileAgeType.ToDisplayName();
    #endregion Computed Properties

    #region Helper Properties

    /// <summary>
    /// True if an avatar image is configured for this profile.
    /// </summary>
    public bool HasProfileImage => !string.IsNullOrEmpty(ProfileImageUrl);

    /// <summary>
    /// True when this profile is the primary profile.
    /// </summary>
    public bool IsPrimaryProfile => ProfileType == ProfileType.Primary;

    /// <summary>
    /// Gets the first character of the displayed family name for profile initials.
    /// </summary>
    public string IconLetter => !string.IsNullOrEmpty(FamilyName) ? FamilyName[0].ToString() : "K";

    #endregion Helper Properties

    /// <summary>
    /// Runs after the generated ProfileAgeType setter has stored a new value, so
    /// ProfileAgeTypeDisplayName, which has no backing field, is refreshed here. It does not run
    /// when the value is unchanged.
    /// </summary>
    partial void OnProfileAgeTypeChanged(FamilyType value)
    {
        // Raising this after the store means that bindings re-reading ProfileAgeTypeDisplayName
        // call ToDisplayName on the new age type, not the old one.
        OnPropertyChanged(nameof(ProfileAgeTypeDisplayName));
    }
}
