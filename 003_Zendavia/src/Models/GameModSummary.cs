/*
 * Holds one mod's summary as observable properties for data binding and derives display text from
 * them. The author name comes from the Author field if it is not blank, and otherwise from the
 * first entry of Authors. Download counts and dates are turned into short strings. The
 * NotifyPropertyChangedFor attributes make each field's generated setter also raise change events
 * for the strings derived from it, so bound views refresh when a field is reassigned.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;
using Zendavia.Resources.Strings;
using Zendavia.Shared.Dtos.v1.Gamers.Mods;
using Zendavia.Utilities;

namespace Zendavia.Models
{
    /// <summary>
    ///     Description of a <see cref="GameModSummary" />.
    /// </summary>
    public partial class GameModSummary : ZendaviaPresentationObject
    {
        [ObservableProperty]
        private long id;

        [ObservableProperty]
        private long gameId;

        [ObservableProperty]
        private string? iconUrl;

        [ObservableProperty]
        private string name = null!;

        [ObservableProperty]
        private string? summary;

        /// <summary>
        /// Assigning a new collection raises AuthorString and AuthorName. Adding or removing items
        /// in the existing collection does not, because only the property setter carries the
        /// notification.
        /// </summary>
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(AuthorString))]
        [NotifyPropertyChangedFor(nameof(AuthorName))]
        private ObservableCollection<GameModAuthorDto> authors = [];

        [ObservableProperty]
        private string? latestVersion;

        /// <summary>
        /// Wins over Authors whenever it is not blank.
        /// </summary>
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(AuthorString))]
        [NotifyPropertyChangedFor(nameof(AuthorName))]
        private string? author;

        [ObservableProperty]
        private string? slug;

        [ObservableProperty]
        private string? websiteUrl;

        [ObservableProperty]
        private GameModInstallInfoDto? installInfo;

        [ObservableProperty]
        private ObservableCollection<GameModCategoryDto> categories = [];

        [ObservableProperty]
        private ObservableCollection<GameModeScreenshotDto> screenshots = [];

        /// <summary>
        /// Drives DownloadString: 2,340,000 becomes "2.3M", 1,500 becomes "1.5K" and 999 stays
        /// "999".
        /// </summary>
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(DownloadString))]
        private long totalDownloads;

        /// <summary>
        /// This date and the two below are shown with the "d" short-date pattern of
        /// AppCulture.Current.
        /// </summary>
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(CreatedString))]
        private DateTimeOffset dateCreated;

        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(ModifiedString))]
        private DateTimeOffset dateModified;

        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(ReleasedString))]
        private DateTimeOffset dateReleased;

        /// <summary>
        ///     Returns the author's name of the <see cref="GameModSummary" />.
        /// </summary>
        public string? AuthorName
        {
            get
            {
                // A blank Author counts as absent. The null-conditional operators give null when
                // Authors is null or empty.
                var authorName = !string.IsNullOrWhiteSpace(Author) ? Author : Authors?.FirstOrDefault()?.Name;
                // A blank first-author name is turned into null, so callers get either a real name
                // or null.
                return !string.IsNullOrWhiteSpace(authorName) ? authorName : null;
            }
        }

        /// <summary>
        ///     Returns a nicely formatted "Uploaded by" string of the <see cref="GameModSummary" />.
        /// </summary>
        public string AuthorString
        {
            get
            {
                // Uses the same lookup as AuthorName, so a change to one should be made to both.
                var authorName = !string.IsNullOrWhiteSpace(Author) ? Author : Authors?.FirstOrDefault()?.Name;
                // With no usable name this returns the localized unknown-author text. Otherwise
                // the name is inserted into the localized format string.
                return string.IsNullOrWhiteSpace(authorName)
                    ? Strings.Common_Misc_ByUnknown
                    : string.Format(Strings.Common_Misc_ByFMT, authorName);
            }
        }

        /// <summary>
        ///     Returns the download count of the <see cref="GameModSummary" />.
        /// </summary>
        public string DownloadString
            => TotalDownloads switch
            {
                >= 1_000_000 => $"{TotalDownloads / 1_000_000.0:F1}M",
                >= 1_000 => $"{TotalDownloads / 1_000.0:F1}K",
                _ => TotalDownloads.ToString()
            };

        /// <summary>
        ///     Returns the created date of the <see cref="GameModSummary" />.
        /// </summary>
        public string CreatedString
            => DateCreated.ToString("d", AppCulture.Current);

        /// <summary>
        ///     Returns the modifed/updated date of the <see cref="GameModSummary" />.
        /// </summary>
        public string ModifiedString
            => DateModified.ToString("d", AppCulture.Current);

        /// <summary>
        ///     Returns the release date of the <see cref="GameModSummary" />.
        /// </summary>
        public string ReleasedString
            => DateReleased.ToString("d", AppCulture.Current);
    }
}
