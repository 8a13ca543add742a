using Zendavia.Controls.Layout;
using Zendavia.ViewModels.Pages.Gamers;

namespace Zendavia.Pages.Gamers;

/// <summary>
///     The home page.
/// </summary>
public partial class HomePage
{
    /// <summary>
    ///     Gets the information.
    /// </summary>
    /// <value>
    ///     The information.
    /// </value>
    public new HomePageInformationViewModel Information { get; } = new();

    /// <summary>
    /// Hides the base ViewModel with a typed view; the cast throws InvalidCastException if the base
    /// view model is not a HomePageViewModel.
    /// </summary>
    internal new HomePageViewModel ViewModel => (HomePageViewModel)((CoreContentPage)this).ViewModel;
}
