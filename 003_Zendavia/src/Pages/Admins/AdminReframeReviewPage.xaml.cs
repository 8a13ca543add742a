/*
 * Admin review page that binds its view model, builds the decision list's item template in code,
 * and controls the media player's playback as the page appears and disappears.
 */
using Zendavia.Controls.Layout;
using Zendavia.ViewModels.Admins;

namespace Zendavia.Pages.Admins;

public partial class AdminReframeReviewPage : CoreContentPage
{
	public AdminReframeReviewPage(AdminReframeReviewViewModel viewModel) : base(viewModel)
	{
		InitializeComponent();

		BindingContext = viewModel;
		BindableLayout.SetItemTemplate(DecisionsLayout, CreateDecisionTemplate());
	}

	protected override void OnAppearing()
	{
                base.OnAppearing();
                Player.AutoPlay = true;
                // Play is skipped when no source is assigned yet.
                if (Player.Source is not null)
		{
			Player.Play();
		}
	}

	protected override void OnDisappearing()
	{
                base.OnDisappearing();
                Player.AutoPlay = false;
                Player.Stop();
	}
}
