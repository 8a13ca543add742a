/*
 * Nested helper for GameDetailsPage that reads, writes and exposes a genre DTO's Name through
 * static functions, each of which tolerates a null genre.
 */
using System.Text.Json;
using Microsoft.Extensions.DependencyInjection;
using Zendavia.Controls.Layout;

namespace Zendavia.Pages.Gamers;

public partial class GameDetailsPage : CoreContentPage
{
    private sealed class GenreNameBindingAccessors
    {
        public GenreNameBindingAccessors()
        {
        }

        /// <summary>
        /// Returns (Name, true) for a genre. A null genre gives the default (null, false), so a
        /// missing item can be told apart from a null name.
        /// </summary>
        private static System.ValueTuple<string, bool> GetName(Zendavia.Shared.Dtos.v1.GamingGenreDto item)
        {
            if (item != null)
            {
                return new System.ValueTuple<string, bool>(item.Name, true);
            }
            return default(System.ValueTuple<string, bool>);
        }

        /// <summary>
        /// Writes to a null genre are skipped without error.
        /// </summary>
        private static void SetName(Zendavia.Shared.Dtos.v1.GamingGenreDto item, string value)
        {
            if (item != null)
            {
                item.Name = value;
            }
        }

        /// <summary>
        /// Returns the genre unchanged, null included.
        /// </summary>
        private static object GetSource(Zendavia.Shared.Dtos.v1.GamingGenreDto item)
        {
            return item;
        }
    }
}
