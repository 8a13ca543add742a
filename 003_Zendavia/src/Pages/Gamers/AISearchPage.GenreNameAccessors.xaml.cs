/*
 * Static helpers read, write and expose the Name of a GamingGenreDto, treating a null genre as
 * absent instead of throwing.
 */
using CommunityToolkit.Maui.Core.Extensions;
using CommunityToolkit.Maui.Primitives;
using CommunityToolkit.Mvvm.Input;
using Humanizer;
using Zendavia.Controls.Layout;
using Zendavia.Models.PageInformation;
using Zendavia.Models.Search.Gamers;
using Zendavia.Shared.Dtos.v1;
using Mapster;
using SkiaSharp;
using System.Reactive.Linq;

namespace Zendavia.Pages.Gamers;

public partial class AISearchPage : CoreContentPage, IPageWithInformation {

    private sealed partial class GenreNameAccessors {

        public GenreNameAccessors() {
        }

        /// <summary>
        /// A null genre yields default, that is (null, false), so the flag separates a missing
        /// genre from a null name.
        /// </summary>
        private static (string, bool) GetName(GamingGenreDto genre) {
            if (genre is not null) {
                return (genre.Name, true);
            }
            return default;
        }

        /// <summary>
        /// For a null genre the new name is dropped without error.
        /// </summary>
        private static void SetName(GamingGenreDto genre, string name) {
            if (genre is not null) {
                genre.Name = name;
            }
        }

        private static object GetSource(GamingGenreDto genre) {
            return genre;
        }
    }
}
