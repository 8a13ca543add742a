/*
 * An observable filter model for an admin game list. It holds selected genre IDs, a flags-based
 * source-platform value, hidden, favorite, installed and wishlisted switches, and nullable
 * featured-store and OS-platform choices, and derives booleans and display strings from them for
 * binding. The CommunityToolkit generator turns each [ObservableProperty] field into a property
 * that also raises change events for the derived members named in its attributes. Genres is a
 * plain list, so the genre methods raise those events themselves, and ApplyFilterGenres needs
 * GenreDict filled before it runs.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Zendavia.Models.Search.Gamers;
using Zendavia.Mvvm;
using Zendavia.Shared.Enums;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Zendavia.Models.Admins
{
    public partial class AdminGameFilter : ZendaviaPresentationObject
    {
        [ObservableProperty] long id;
        [ObservableProperty] string name;
        [ObservableProperty] string filterType;
        /// <summary>
        /// The value is a combination of bits, and each of the XSelected properties below tests one
        /// bit with HasFlag.
        /// </summary>
        [ObservableProperty][NotifyPropertyChangedFor(nameof(SolrelioSelected))]
        [NotifyPropertyChangedFor(nameof(SteamSelected))]
        [NotifyPropertyChangedFor(nameof(EpicSelected))]
        [NotifyPropertyChangedFor(nameof(XboxSelected))]
        [NotifyPropertyChangedFor(nameof(GeForceNOWSelected))]
        [NotifyPropertyChangedFor(nameof(Unfiltered))]
        [NotifyPropertyChangedFor(nameof(SourceFilterString))]
        GamePlatformType sourceFilter;
        [ObservableProperty] DateTime createdDate;
        [ObservableProperty] DateTime updatedDate;
        [ObservableProperty][NotifyPropertyChangedFor(nameof(Unfiltered))]
        bool hidden;
        [ObservableProperty][NotifyPropertyChangedFor(nameof(Unfiltered))]
        bool favorite;
        [ObservableProperty][NotifyPropertyChangedFor(nameof(Unfiltered))]
        [NotifyPropertyChangedFor(nameof(InstalledOnly))]
        bool installed;
        /// <summary>
        /// Only IsDefault depends on this, because Unfiltered ignores wishlisting.
        /// </summary>
        [ObservableProperty][NotifyPropertyChangedFor(nameof(IsDefault))]
        bool wishlisted;
        public bool SolrelioSelected => SourceFilter.HasFlag(GamePlatformType.Zendavia);
        public bool SteamSelected => SourceFilter.HasFlag(GamePlatformType.Steam);
        public bool EpicSelected => SourceFilter.HasFlag(GamePlatformType.Epic);
        public bool XboxSelected => SourceFilter.HasFlag(GamePlatformType.Xbox);
        public bool GeForceNOWSelected => SourceFilter.HasFlag(GamePlatformType.GeForceNOW);
        /// <summary>
        /// Any genre, any source flag, or Hidden, Favorite or Installed makes this false.
        /// Wishlisted and the featured and platform filters do not count here.
        /// </summary>
        public bool Unfiltered =>
            Genres.Count == 0 &&
            SourceFilter == GamePlatformType.None &&
            !Hidden &&
            !Favorite && !Installed;
        public bool InstalledOnly => Installed;

        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(GenreListString))]
        Dictionary<long, GamingGenre> genreDict = [];
        /// <summary>
        /// This is a public field with no change tracking, so editing it directly raises no events.
        /// Go through ToggleGenre or ClearGenres instead.
        /// </summary>
        public List<long> Genres = [];
        public void ToggleGenre(GamingGenre genre) => ToggleGenre(genre.Id);
        public void ToggleGenre(long genreId)
        {
            // Remove returns false when the ID is absent, and the ID is then added. Calling this
            // twice with one ID restores the list, and no ID can be added twice this way.
            if (!Genres.Remove(genreId))
                Genres.Add(genreId);

            OnPropertyChanged(nameof(Unfiltered));
            OnPropertyChanged(nameof(GenreListString));
        }
        public void ClearGenres()
        {
            // A new list replaces the old one, so any code holding the old reference keeps its
            // contents.
            Genres = [];
            OnPropertyChanged(nameof(Unfiltered));
            OnPropertyChanged(nameof(GenreListString));
        }
        public void ApplyFilterGenres(string genres)
        {
            ClearGenres();
            // For example, "3,x,7" toggles 3 and 7 and skips "x", while "3,3" adds 3 and then
            // removes it again. Each parsed ID must be a key in GenreDict, or the indexer throws
            // KeyNotFoundException.
            foreach(var g in genres.Split(","))
            {
                if(long.TryParse(g,out long gId))
                    ToggleGenre(GenreDict[gId]);
            }
        }
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(IsDefault))]
        [NotifyPropertyChangedFor(nameof(TopSellers))]
        [NotifyPropertyChangedFor(nameof(MostPlayed))]
        [NotifyPropertyChangedFor(nameof(NewReleases))]
        [NotifyPropertyChangedFor(nameof(PreReleases))]
        [NotifyPropertyChangedFor(nameof(UpcomingReleases))]
        [NotifyPropertyChangedFor(nameof(StoreTypeFilterString))]
        StoreTypeFilter? featuredFilter = StoreTypeFilter.None;
        /// <summary>
        /// These read the backing field. A null filter matches none of them.
        /// </summary>
        public bool TopSellers => featuredFilter == StoreTypeFilter.TopSellers;
        public bool MostPlayed => featuredFilter == StoreTypeFilter.MostPlayed;
        public bool NewReleases => featuredFilter == StoreTypeFilter.NewReleases;
        public bool PreReleases => featuredFilter == StoreTypeFilter.PreReleases;
        public bool UpcomingReleases => featuredFilter == StoreTypeFilter.UpcomingReleases;
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(IsDefault))]
        [NotifyPropertyChangedFor(nameof(WindowsPlatform))]
        [NotifyPropertyChangedFor(nameof(MacPlatform))]
        [NotifyPropertyChangedFor(nameof(PlatformFilterString))]
        PlatformType? platformFilter = PlatformType.None;
        /// <summary>
        /// A null platform filter matches neither check.
        /// </summary>
        public bool WindowsPlatform => platformFilter == PlatformType.Windows;
        public bool MacPlatform => platformFilter == PlatformType.MacOS;
        /// <summary>
        /// The field starts at PlatformType.None, so a new instance only counts as default once the
        /// platform filter is set to Windows.
        /// </summary>
        public bool IsDefault => Genres.Count == 0 && platformFilter == PlatformType.Windows && featuredFilter == StoreTypeFilter.None && Wishlisted == false;
        /// <summary>
        /// IDs missing from GenreDict are dropped. If every ID is missing, the result is an empty
        /// string rather than "None".
        /// </summary>
        public string GenreListString => Genres.Count == 0 ?
            "None" : string.Join(", ", Genres
                                       .Select(g => GenreDict.TryGetValue(g, out var genre) ? genre.Name : null)
                                       .Where(n => n != null));
        /// <summary>
        /// Each named value whose bits are all set is listed, in enum value order. For example,
        /// Steam | Epic gives "Steam, Epic".
        /// </summary>
        public string SourceFilterString => SourceFilter == GamePlatformType.None ?
            "None" : string.Join(", ", Enum.GetValues(typeof(GamePlatformType)).Cast<GamePlatformType>()
                                       .Where(flag => flag != GamePlatformType.None && SourceFilter.HasFlag(flag)));
        /// <summary>
        /// Both null and StoreTypeFilter.None display as "None", but IsDefault only accepts None.
        /// </summary>
        public string StoreTypeFilterString => featuredFilter == null ? "None" : featuredFilter.Value.ToString();
        public string PlatformFilterString => platformFilter == null ? "None" : platformFilter.Value.ToString();
    }
}
