/*
 * Supplies the mobile item template for the game search page, producing fixed-height
 * PublicGameCard views.
 */
namespace Zendavia.Pages.Gamers;

using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading.Channels;
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Controls.Layout;
using Zendavia.Models.Search.Gamers;
using Zendavia.Templates.ContentViews;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Dispatching;
using Serilog;

public partial class GameSearchPage : CoreContentPage {
    /// <summary>
    /// The lambda runs each time the template creates content, so every item gets its own new card.
    /// </summary>
    public DataTemplate LoadDataTemplate() => new DataTemplate(() => {
        PublicGameCard card = new PublicGameCard();
        // Every card requests 180 units of height.
        card.HeightRequest = 180;
        return card;
    });
}
