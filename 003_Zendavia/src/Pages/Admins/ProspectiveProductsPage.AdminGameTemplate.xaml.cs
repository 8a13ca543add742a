/*
 * Builds the data template that shows one AdminGame as a vertical stack: cover, name, two source
 * lists, developers and publishers. The factory lambda runs once per displayed item, so each item
 * gets its own controls, whose typed bindings read from that item's binding context.
 */
using CommunityToolkit.Mvvm.Input;
using Zendavia.Controls.Layout;
using Zendavia.Models.Admins;

namespace Zendavia.Pages.Admins;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ProspectiveProductsPage : CoreContentPage {
	private static DataTemplate CreateAdminGameTemplate() => new(() => {
		var cover = new Image();
		cover.SetBinding(Image.SourceProperty, static (AdminGame game) => game.Cover);

		var name = new Label();
		name.SetBinding(Label.TextProperty, static (AdminGame game) => game.Name);

		var externalGameSources = new VerticalStackLayout();
		externalGameSources.SetBinding(BindableLayout.ItemsSourceProperty, static (AdminGame game) => game.ExternalGameSources);

		var externalProviderGameSources = new VerticalStackLayout();
		externalProviderGameSources.SetBinding(BindableLayout.ItemsSourceProperty, static (AdminGame game) => game.ExternalProviderGameSources);

		var developers = new HorizontalStackLayout();
		developers.SetBinding(BindableLayout.ItemsSourceProperty, static (AdminGame game) => game.Developers);

		var publishers = new HorizontalStackLayout();
		publishers.SetBinding(BindableLayout.ItemsSourceProperty, static (AdminGame game) => game.Publishers);

		var tap = new TapGestureRecognizer();
		// The binding path returns the game itself, so a command run by this tap receives the
		// whole item rather than one of its properties.
		tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, static (AdminGame game) => game);

		var layout = new VerticalStackLayout {
			Children = {
				cover,
				name,
				externalGameSources,
				externalProviderGameSources,
				developers,
				publishers
			}
		};
		// The gesture sits on the outer layout, so a tap on any part of the item fires it.
		layout.GestureRecognizers.Add(tap);
		return layout;
	});
}
