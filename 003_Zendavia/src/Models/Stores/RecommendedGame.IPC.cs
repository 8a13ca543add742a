/*
 * Holds one recommended store game as fields whose generated observable properties raise change
 * notifications, plus a read-only flag computed from its sources.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Mvvm;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.Json.Serialization;

namespace Zendavia.Models.Stores
{
    public partial class RecommendedGame : ZendaviaPresentationObject
    {
        [ObservableProperty]
        private long gameId;

        [ObservableProperty]
        private long countryId;

        [ObservableProperty]
        private int sortOrder;

        [ObservableProperty]
        private string organizationName = string.Empty;

        [ObservableProperty]
        private StoreGameSummary? game;

        /// <summary>
        /// Starts as an empty collection rather than null.
        /// </summary>
        [ObservableProperty]
        private ObservableCollection<InventoryGameSource> sources = [];

        [ObservableProperty]
        [JsonIgnore]
        private bool isActive;

        /// <summary>
        /// True only when Sources has at least one non-null entry, so an empty collection or one
        /// holding only nulls gives false.
        /// </summary>
        [JsonIgnore]
        public bool HasSources => Sources.Any(s => s != null);
    }
}
