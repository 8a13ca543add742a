/*
 * Defines the game search page's result template, a cover image stacked above a name, and
 * constructors that attach a view model and may seed it with one result.
 */
using Zendavia.Controls.Layout;
using Zendavia.Models.Search.Gamers;
using Zendavia.ViewModels.GameSearch;

namespace Zendavia.Pages.Gamers;

public partial class GameSearchPage : CoreContentPage
{
	/// <summary>
	/// Static, so one template is shared by all page instances.
	/// </summary>
	private static readonly DataTemplate gameResultTemplate = new DataTemplate(() =>
	{
		var cover = new Image();
		cover.SetBinding(Image.SourceProperty, new Binding(nameof(IgdbSearchGame.Cover)));

		var name = new Label();
		name.SetBinding(Label.TextProperty, new Binding(nameof(IgdbSearchGame.Name)));

		return new VerticalStackLayout
		{
			Children = { cover, name }
		};
	});

	public GameSearchPage () : this(new GameSearchPageViewModel())
    {
	}
    public GameSearchPage(GameSearchPageViewModel viewModel) : base(viewModel)
    {
        InitializeComponent();
        _viewModel = viewModel;

        try
        {
            // A result is added only when TryGenerateName succeeds.
            if (TryGenerateName(out string gameName))
            {
                viewModel.AddGameResult(gameName);
            }
        }
        catch
        {
        }
    }
}
