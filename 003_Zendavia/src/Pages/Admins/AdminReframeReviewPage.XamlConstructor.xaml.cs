using Zendavia.Controls.Layout;
using Zendavia.Shared.Dtos.v1.Admins.Reframe;
using Zendavia.ViewModels.Admins;

namespace Zendavia.Pages.Admins;

/// <summary>
/// The admin reframe review surface: queue state and source-hold filters, a page of renders, the
/// selected render's playback with the <see cref="Controls.VideoPlayer"/>, its decisions, and
/// the approve, reject, pull, and source-hold actions.
/// </summary>
public partial class AdminReframeReviewPage : CoreContentPage
{
    /// <summary>
    /// Creates the page against the review view model.
    /// </summary>
    /// <param name="viewModel">The screen's view model.</param>
    public AdminReframeReviewPage(AdminReframeReviewViewModel viewModel) : base(viewModel)
    {
        // Loads the XAML layout, whose bindings resolve against the view model handed to the base
        // constructor, so it must run before any named element such as Player is used.
        InitializeComponent();
    }
}
