/*
 * Builds the review page around a supplied view model.
 */
using Zendavia.Controls.Layout;
using Zendavia.ViewModels.Admins;
using CommunityToolkit.Maui.Core;

namespace Zendavia.Pages.Admins;

public partial class AdminReframeReviewPage : CoreContentPage
{
    /// <summary>
    /// The view model is assigned to ViewModel as given, without a null check.
    /// </summary>
    public AdminReframeReviewPage(AdminReframeReviewViewModel viewModel)
        => ViewModel = viewModel;
}
