/*
 * Presentation model for one product source entry of an inventory game. It turns three inputs, the
 * source's internal name, whether it is playable, and its install status, into icons, button text
 * and action flags. CommunityToolkit generators turn the private fields into observable
 * properties. Each NotifyPropertyChangedFor list raises change events for the computed properties
 * named there, so bindings refresh when an input changes. Members marked JsonIgnore are left out
 * of System.Text.Json serialization.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.Generic;
using Zendavia.Utilities;
using Zendavia.Resources.Strings;
using Zendavia.Shared.Enums;
using Zendavia.Shared.Constants;
using Zendavia.Mvvm;
using System;

namespace Zendavia.Models.Accounts.Inventories
{
    public partial class InventoryGameSource : ZendaviaPresentationObject
    {
        /// <summary>
        /// Maps an internal name to the image returned by Icon. A name missing here, such as
        /// UbisoftConnect, gives a null Icon. Xbox and XboxCloud share one image.
        /// </summary>
        private static readonly Dictionary<string, string> _sourceIcons = new()
        {
            [ProductSourceTypes.Epic] = "epic_icon.png",
            [ProductSourceTypes.GeForceNOW] = "geforce_now_icon.png",
            [ProductSourceTypes.Zendavia] = "solrelio_icon.png",
            [ProductSourceTypes.Steam] = "steam_icon.png",
            [ProductSourceTypes.Xbox] = "xbox_icon.png",
            [ProductSourceTypes.XboxCloud] = "xbox_icon.png",
            [ProductSourceTypes.BattleNet] = "battlenet_icon.png",
            [ProductSourceTypes.Gog] = "gog_galaxy_icon_premium.png",
            [ProductSourceTypes.Battlestate] = "battlestate_games_icon_premium.png",
            [ProductSourceTypes.Riot] = "riot_games_icon_premium.png"
        };

        /// <summary>
        /// Images for LibraryIconImage, keyed the same way. Unlike _sourceIcons, it includes
        /// UbisoftConnect and gives XboxCloud its own image.
        /// </summary>
        private static readonly Dictionary<string, string> _libraryIcons = new()
        {
            [ProductSourceTypes.Epic] = "epic_icon_premium.png",
            [ProductSourceTypes.GeForceNOW] = "geforce_now_icon_premium.png",
            [ProductSourceTypes.Zendavia] = "zendavia_app_icon.png",
            [ProductSourceTypes.Steam] = "steam_icon_premium.png",
            [ProductSourceTypes.Xbox] = "xbox_icon_premium.png",
            [ProductSourceTypes.XboxCloud] = "xbox_cloud_icon_premium.png",
            [ProductSourceTypes.BattleNet] = "battlenet_icon_premium.png",
            [ProductSourceTypes.Battlestate] = "battlestate_games_icon_premium.png",
            [ProductSourceTypes.Riot] = "riot_games_icon_premium.png",
            [ProductSourceTypes.Gog] = "gog_galaxy_icon_premium.png",
            [ProductSourceTypes.UbisoftConnect] = "ubisoft_connect_icon_premium.png",
        };

        /// <summary>
        /// Changing IsDefault flips DefaultString between the localized default label and
        /// DisplayName.
        /// </summary>
        [ObservableProperty, NotifyPropertyChangedFor(nameof(DefaultString))]
        private bool isDefault;

        /// <summary>
        /// CanForceOwnership and ShowStore read Playable, so a change here notifies both.
        /// </summary>
        [ObservableProperty, NotifyPropertyChangedFor(nameof(CanForceOwnership), nameof(ShowStore))]
        private bool playable;

        public long ProductId { get; set; }

        public string DisplayName { get; set; } = string.Empty;

        /// <summary>
        /// InternalName keys both icon tables, the ProductSourceTypes comparisons and the ID lookup
        /// in CanForceOwnership, so a change notifies the computed properties listed here.
        /// </summary>
        [ObservableProperty, NotifyPropertyChangedFor(nameof(Icon), nameof(CanForceOwnership), nameof(ShowStore), nameof(LibraryIconImage), nameof(IsUninstallable), nameof(IsLaunchable), nameof(PlayButtonText), nameof(PlayButtonDescription))]
        private string internalName = string.Empty;

        [ObservableProperty]
        private string externalId = string.Empty;

        [ObservableProperty]
        private string storePageUrl = string.Empty;

        // used for installation purposes
        public string? LocalId { get; init; }

        /// <summary>
        /// Falls back to ExternalId only when LocalId is null. An empty LocalId is still returned
        /// as is.
        /// </summary>
        public string InstallationId => LocalId ?? ExternalId;

        public DateTime? ReleaseDateUtc { get; set; }

        public long? BuildId { get; set; }

        [System.Text.Json.Serialization.JsonIgnore]
        public string Icon
        {
            // The null check comes first because Dictionary.TryGetValue throws on a null key. A
            // null or unknown name yields null.
            get => InternalName != null && _sourceIcons.TryGetValue(InternalName, out var value) ? value : null;
        }

        [System.Text.Json.Serialization.JsonIgnore]
        public string ReleaseDateString => ReleaseDateUtc?.ToString("d", AppCulture.Current) ?? "";

        [System.Text.Json.Serialization.JsonIgnore]
        [ObservableProperty]
        private bool selected;

        /// <summary>
        /// The install state feeds the InstallStatus flags, Installed, Streamable, the play button
        /// text and the uninstall and launch checks, so a change notifies all of them.
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        [ObservableProperty, NotifyPropertyChangedFor(nameof(Installed), nameof(Streamable), nameof(InstallStatusOwned), nameof(InstallStatusQueued), nameof(InstallStatusInstalling), nameof(InstallStatusPaused), nameof(InstallStatusInstalled), nameof(InstallStatusUpdateable), nameof(InstallStatusStreamable), nameof(PlayButtonText), nameof(PlayButtonDescription), nameof(IsUninstallable), nameof(IsLaunchable))]
        private InstallStatus installStatus;

        /// <summary>
        /// Matters only while the status is Owned, where it lets a non-Zendavia source show the
        /// Install label.
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        [ObservableProperty, NotifyPropertyChangedFor(nameof(PlayButtonText), nameof(PlayButtonDescription))]
        private bool canInstallThroughLauncher;

        /// <summary>
        /// Null hides progress and leaves PlayButtonDescription equal to PlayButtonText. A value is
        /// read as a fraction, because P0 formatting multiplies it by 100.
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        [ObservableProperty, NotifyPropertyChangedFor(nameof(HasInstallProgress), nameof(PlayButtonDescription))]
        private double? installProgress;

        public string LibraryIconImage
        {
            // Same lookup as Icon but against _libraryIcons. It also returns null for a null or
            // unknown name.
            get => InternalName != null && _libraryIcons.TryGetValue(InternalName, out var value) ? value : null;
        }

        public string DefaultString
        {
            // The default source shows the localized default label, uppercased with the current
            // culture. Any other source shows DisplayName.
            get => IsDefault ? Strings.UserPages_Library_Default.ToUpper() : DisplayName;
        }

        public bool IsCartable
        {
            // True only for a Zendavia source that is not yet playable.
            get => InternalName == ProductSourceTypes.Zendavia && !Playable;
        }

        public bool CanForceOwnership
        {
            // The name is converted to an ID by InternalNameToId before the membership check. The
            // result is always false once Playable is true.
            get => ProductSourceTypes.AllowGamerEntitlementCreation.Contains(ProductSourceTypes.InternalNameToId(InternalName)) && !Playable;
        }

        public bool CanGoToStorePage
        {
            // The two branches cover Zendavia and every other name, including null, so this always
            // equals !Playable.
            get => (InternalName == ProductSourceTypes.Zendavia && !Playable) || (InternalName != ProductSourceTypes.Zendavia && !Playable);
        }

        public bool CanGoToExternalStorePage
        {
            // Same as CanGoToStorePage except that it is false for a Zendavia source.
            get => InternalName != ProductSourceTypes.Zendavia && !Playable;
        }

        public bool ShowStore
        {
            // Since CanGoToStorePage already equals !Playable, ShowStore is true exactly when the
            // source is not playable.
            get => CanGoToStorePage || CanGoToExternalStorePage;
        }

        [System.Text.Json.Serialization.JsonIgnore]
        public bool InstallStatusOwned => InstallStatus == InstallStatus.Owned;

        [System.Text.Json.Serialization.JsonIgnore]
        public bool InstallStatusQueued => InstallStatus == InstallStatus.Queued;

        [System.Text.Json.Serialization.JsonIgnore]
        public bool InstallStatusInstalling => InstallStatus == InstallStatus.Installing;

        [System.Text.Json.Serialization.JsonIgnore]
        public bool InstallStatusPaused => InstallStatus == InstallStatus.Paused;

        [System.Text.Json.Serialization.JsonIgnore]
        public bool InstallStatusInstalled => InstallStatus == InstallStatus.Installed;

        [System.Text.Json.Serialization.JsonIgnore]
        public bool InstallStatusUpdateable => InstallStatus == InstallStatus.Updateable;

        [System.Text.Json.Serialization.JsonIgnore]
        public bool InstallStatusStreamable => InstallStatus == InstallStatus.Streamable;

        /// <summary>
        /// Queued, installing, paused, installed and updateable all count as installed. Owned and
        /// Streamable do not.
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        public bool Installed => InstallStatusQueued || InstallStatusInstalling || InstallStatusPaused || InstallStatusInstalled || InstallStatusUpdateable;

        [System.Text.Json.Serialization.JsonIgnore]
        public bool Streamable => InstallStatusStreamable;

        /// <summary>
        /// Only an installed Zendavia source qualifies. Updateable and other sources return false.
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        public bool IsUninstallable => InstallStatusInstalled && InternalName == ProductSourceTypes.Zendavia;

        /// <summary>
        /// &amp;&amp; binds tighter than ||. Installed is launchable for any source, and Updateable
        /// only for non-Zendavia sources.
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        public bool IsLaunchable => InstallStatusInstalled || InstallStatusUpdateable && InternalName != ProductSourceTypes.Zendavia;

        [System.Text.Json.Serialization.JsonIgnore]
        public bool HasInstallProgress => InstallProgress != null;

        public string PlayButtonDescription
        {
            get
            {
                if (InstallProgress == null)
                    return PlayButtonText;

                // P0 scales and rounds to a whole percent in the app culture's style. For example,
                // 0.42 appends 42 percent after the current button label.
                return $"{PlayButtonText} {InstallProgress.Value.ToString("P0", AppCulture.Current)}";
            }
        }

        public string PlayButtonText
        {
            // Arms are tried in order, so the guarded Owned arm wins before the default.
            // Streamable shares the Launch label with Installed, and any status not named in an
            // arm gets Access.
            get
            {
                // An owned game shows Install only for Zendavia or when the launcher can install
                // it. Otherwise it falls through to Access.
                return InstallStatus switch
                {
                    InstallStatus.Owned when (InternalName == ProductSourceTypes.Zendavia || CanInstallThroughLauncher) => Strings.UserPages_InventoryGame_Install,
                    InstallStatus.Installed or InstallStatus.Streamable => Strings.Common_Actions_Launch,
                    InstallStatus.Updateable => Strings.UserPages_InventoryGame_Update,
                    InstallStatus.Installing => Strings.UserPages_InventoryGame_Installing,
                    InstallStatus.Queued => Strings.UserPages_InventoryGame_Queued,
                    InstallStatus.Paused => "Paused",
                    _ => Strings.Common_Actions_Access
                };
            }
        }
    }
}
