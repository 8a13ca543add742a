/*
 * Holds one game's store and library data as observable properties, and derives from it the flags
 * a view binds to. Fields marked [ObservableProperty] become generated public properties that
 * raise change notifications. The [NotifyPropertyChangedFor] lists make a change to an ownership
 * stage, cart, wishlist, running or play-time field also announce each computed property that
 * reads it, so bound views refresh without extra calls. Two parallel stage fields track the full
 * game and its demo, and each feeds its own stage checks and action flags. The computed read-only
 * properties are marked [JsonIgnore].
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;
using Zendavia.Resources.Strings;
using Zendavia.Shared.Enums;
using System.Collections.ObjectModel;
using System.Text.Json.Serialization;

namespace Zendavia.Models.Users
{
    public partial class Game : ZendaviaPresentationObject, IStoreGame
    {
        [ObservableProperty]
        private long id;
        [ObservableProperty]
        private string externalId;
        [ObservableProperty]
        private long organizationId;
        [ObservableProperty]
        private string name = string.Empty;
        [ObservableProperty]
        private string summary = string.Empty;
        [ObservableProperty]
        private string pathAlias = string.Empty;
        [ObservableProperty]
        private CoverType coverType;
        [ObservableProperty]
        private DateTime releaseDate;
        [ObservableProperty]
        private DateTime updatedAt;
        [ObservableProperty]
        private DateTime createdAt;
        [ObservableProperty]
        private bool refundable;
        [ObservableProperty]
        private bool favorited;
        [ObservableProperty]
        private string cloudSaveFileName;
        [ObservableProperty]
        private DateTime? cloudSaveUploadDate;
        [ObservableProperty]
        private bool onSale;
        [ObservableProperty]
        private bool demoVisibility;
        [ObservableProperty]
        private int sortOrder;
        [ObservableProperty]
        private string executable = string.Empty;
        [ObservableProperty]
        private string demoExecutable = string.Empty;
        [ObservableProperty]
        private string saveFolder = string.Empty;
        /// <summary>
        /// New instances default to Windows unless another platform is assigned.
        /// </summary>
        [ObservableProperty]
        private PlatformType gamePlatformType = PlatformType.Windows;
        /// <summary>
        /// GetTimePlayedString reads this value as a count of seconds.
        /// </summary>
        [NotifyPropertyChangedFor(nameof(TimePlayedString))]
        [ObservableProperty]
        private int timePlayed;
        [ObservableProperty]
        private string icon;
        [ObservableProperty]
        private string cover;
        [ObservableProperty]
        private string coverDouble;
        [ObservableProperty]
        private string coverTriple;
        [ObservableProperty]
        private string mobileCover;
        [ObservableProperty]
        private string background;
        [ObservableProperty]
        private string backgroundTitleCard;
        [ObservableProperty]
        private string titleCard;
        /// <summary>
        /// Both lists start as empty collections, so a new instance never has null genre or
        /// player-mode lists.
        /// </summary>
        [ObservableProperty]
        private ObservableCollection<string> gameGenres = new ObservableCollection<string>();
        [ObservableProperty]
        private ObservableCollection<string> gamePlayerModes = new ObservableCollection<string>();
        [ObservableProperty]
        private decimal price;
        [ObservableProperty]
        private decimal discountedPrice;
        /// <summary>
        /// Every computed member in this list reads the full game's stage. A new member that
        /// depends on this field must be added here, or bound views won't see it change.
        /// </summary>
        [NotifyPropertyChangedFor(nameof(OwnershipStageUnowned))]
        [NotifyPropertyChangedFor(nameof(OwnershipStageOwned))]
        [NotifyPropertyChangedFor(nameof(OwnershipStageQueued))]
        [NotifyPropertyChangedFor(nameof(OwnershipStageInstalling))]
        [NotifyPropertyChangedFor(nameof(OwnershipStageInstalled))]
        [NotifyPropertyChangedFor(nameof(OwnershipStageUpdateable))]
        [NotifyPropertyChangedFor(nameof(Playable))]
        [NotifyPropertyChangedFor(nameof(Owned))]
        [NotifyPropertyChangedFor(nameof(Installed))]
        [NotifyPropertyChangedFor(nameof(AddToCartable))]
        [NotifyPropertyChangedFor(nameof(AddToWishlistable))]
        [JsonIgnore]
        [ObservableProperty]
        private OwnershipStage currentOwnershipStage;
        /// <summary>
        /// This list mirrors the full-game stage list for the demo. Demoable also reads
        /// DemoVisibility.
        /// </summary>
        [NotifyPropertyChangedFor(nameof(DemoOwnershipStageUnowned))]
        [NotifyPropertyChangedFor(nameof(DemoOwnershipStageOwned))]
        [NotifyPropertyChangedFor(nameof(DemoOwnershipStageQueued))]
        [NotifyPropertyChangedFor(nameof(DemoOwnershipStageInstalling))]
        [NotifyPropertyChangedFor(nameof(DemoOwnershipStageInstalled))]
        [NotifyPropertyChangedFor(nameof(DemoOwnershipStageUpdateable))]
        [NotifyPropertyChangedFor(nameof(DemoPlayable))]
        [NotifyPropertyChangedFor(nameof(DemoOwned))]
        [NotifyPropertyChangedFor(nameof(DemoInstalled))]
        [NotifyPropertyChangedFor(nameof(Demoable))]
        [JsonIgnore]
        [ObservableProperty]
        private OwnershipStage demoCurrentOwnershipStage;
        [JsonIgnore]
        public string TimePlayedString => GetTimePlayedString();
        [JsonIgnore]
        public bool HasSale => false;
        /// <summary>
        /// This is a plain public field, not an observable property, so setting it raises no change
        /// notification.
        /// </summary>
        [JsonIgnore]
        public bool StoreLoaded;
        /// <summary>
        /// Both cart eligibility and wishlist eligibility test InCart, so putting the game in the
        /// cart or taking it out re-announces them.
        /// </summary>
        [NotifyPropertyChangedFor(nameof(AddToCartable))]
        [NotifyPropertyChangedFor(nameof(AddToWishlistable))]
        [JsonIgnore]
        [ObservableProperty]
        private bool inCart;
        /// <summary>
        /// Playable is false while the game is running, so starting or stopping it must re-announce
        /// Playable.
        /// </summary>
        [NotifyPropertyChangedFor(nameof(Playable))]
        [JsonIgnore]
        [ObservableProperty]
        private bool running;
        [NotifyPropertyChangedFor(nameof(DemoPlayable))]
        [JsonIgnore]
        [ObservableProperty]
        private bool demoRunning;
        [JsonIgnore]
        [ObservableProperty]
        private bool selected;
        /// <summary>
        /// Only wishlist eligibility depends on this flag. Cart eligibility ignores it.
        /// </summary>
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(AddToWishlistable))]
        [JsonIgnore]
        private bool wishlisted;

        /// <summary>
        /// Turns TimePlayed into a short label. Zero gives "0", and 1 to 59 give the
        /// less-than-a-minute text. Any negative value also falls into that less-than-a-minute
        /// case. Values under an hour give whole minutes, and anything else gives whole hours.
        /// </summary>
        private string GetTimePlayedString()
        {
            // Zero returns a literal digit rather than a localized string.
            if (TimePlayed == 0)
                return "0";

            if (TimePlayed < 60)
                return Strings.Common_Times_LessThanAMinute;

            // TimePlayed / 60 is integer division, so the fraction is dropped before
            // decimal.Truncate ever sees it. For example, 125 gives 2 followed by the minutes
            // text.
            if (TimePlayed < 60 * 60)
                return $"{decimal.Truncate(TimePlayed / 60)} {Strings.Common_Times_Minutes}";

            // 7300 / 3600 is 2, so 7300 gives 2 followed by the hours text. Any value from 3600 up
            // to 7199 reads as 1.
            return $"{decimal.Truncate(TimePlayed / 3600)} {Strings.Common_Times_Hours}";
        }
        [JsonIgnore]
        public bool OwnershipStageUnowned => CurrentOwnershipStage == OwnershipStage.Unowned;
        [JsonIgnore]
        public bool OwnershipStageOwned => CurrentOwnershipStage == OwnershipStage.Owned;
        [JsonIgnore]
        public bool OwnershipStageQueued => CurrentOwnershipStage == OwnershipStage.Queued;
        [JsonIgnore]
        public bool OwnershipStageInstalling => CurrentOwnershipStage == OwnershipStage.Installing;
        [JsonIgnore]
        public bool OwnershipStageInstalled => CurrentOwnershipStage == OwnershipStage.Installed;
        [JsonIgnore]
        public bool OwnershipStageUpdateable => CurrentOwnershipStage == OwnershipStage.Updateable;
        /// <summary>
        /// Owned and Installed use the enum's numeric order rather than an exact match. Any stage
        /// whose value is at least the named one counts.
        /// </summary>
        [JsonIgnore]
        public bool Owned => CurrentOwnershipStage >= OwnershipStage.Owned;
        [JsonIgnore]
        public bool Installed => CurrentOwnershipStage >= OwnershipStage.Installed;

        [JsonIgnore]
        public bool DemoOwnershipStageUnowned => DemoCurrentOwnershipStage == OwnershipStage.Unowned;
        [JsonIgnore]
        public bool DemoOwnershipStageOwned => DemoCurrentOwnershipStage == OwnershipStage.Owned;
        [JsonIgnore]
        public bool DemoOwnershipStageQueued => DemoCurrentOwnershipStage == OwnershipStage.Queued;
        [JsonIgnore]
        public bool DemoOwnershipStageInstalling => DemoCurrentOwnershipStage == OwnershipStage.Installing;
        [JsonIgnore]
        public bool DemoOwnershipStageInstalled => DemoCurrentOwnershipStage == OwnershipStage.Installed;
        [JsonIgnore]
        public bool DemoOwnershipStageUpdateable => DemoCurrentOwnershipStage == OwnershipStage.Updateable;
        [JsonIgnore]
        public bool DemoOwned => DemoCurrentOwnershipStage >= OwnershipStage.Owned;
        [JsonIgnore]
        public bool DemoInstalled => DemoCurrentOwnershipStage >= OwnershipStage.Installed;
        /// <summary>
        /// Only an unowned game that is not already in the cart can be added.
        /// </summary>
        [JsonIgnore]
        public bool AddToCartable => OwnershipStageUnowned && !InCart;
        [JsonIgnore]
        public bool Demoable => DemoOwnershipStageUnowned && DemoVisibility;
        /// <summary>
        /// Wishlisting needs the same conditions as adding to the cart, and also that the game is
        /// not already wishlisted.
        /// </summary>
        [JsonIgnore]
        public bool AddToWishlistable => OwnershipStageUnowned && !InCart && !Wishlisted;
        /// <summary>
        /// Playable needs the exact Installed stage, not the &gt;= test used by Installed. A game
        /// in any later stage is therefore not playable here, and it is also blocked while Running
        /// is true.
        /// </summary>
        [JsonIgnore]
        public bool Playable => OwnershipStageInstalled && !Running;
        /// <summary>
        /// The demo follows the same rule: its stage must be exactly Installed and DemoRunning must
        /// be false.
        /// </summary>
        [JsonIgnore]
        public bool DemoPlayable => DemoOwnershipStageInstalled && !DemoRunning;
        /// <summary>
        /// This value does not depend on the game's data, so every instance returns the same
        /// localized template string.
        /// </summary>
        [JsonIgnore]
        public string Identifier => Strings.Templates_Users_Game;
    }
}
