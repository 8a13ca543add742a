using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;

namespace Zendavia.Models
{
    /// <summary>
    ///     Model object for storing per-game properties.
    /// </summary>
    public partial class GameOwnership : ZendaviaPresentationObject
    {
        /// <summary>
        /// Favorite and hidden are independent flags, and a game may have both set.
        /// </summary>
        [ObservableProperty]
        private bool favorite;

        [ObservableProperty]
        private bool hidden;
    }
}
