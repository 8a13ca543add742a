using Zendavia.Analytics;

namespace Zendavia.Controls;

/// <summary>
/// A flyout item of the Solrelio navbar: the page it opens is reported under <see cref="Key"/>
/// and its navbar button is <see cref="Width"/> wide.
/// </summary>
public class SolrelioFlyoutItem : FlyoutItem
{
    /// <summary>Null when the item is not tracked under a page name.</summary>
    public NavigationPageName? Key { get; set; }

    public double Width { get; set; }
}
