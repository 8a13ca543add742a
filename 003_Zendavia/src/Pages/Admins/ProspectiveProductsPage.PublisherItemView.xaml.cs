/*
 * Builds the view for one publisher entry: a bordered, 250-wide grid holding a bold, word-wrapped
 * label bound to the publisher's Name. Resource lookups try the page's resources first, then the
 * application's.
 */
namespace Zendavia.Pages.Admins;

using Controls.Layout;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Models;

public partial class ProspectiveProductsPage : CoreContentPage {

  private View CreatePublisherItemView() {
    var border = new Border();
    border.SetValue(Border.StrokeProperty, FindStaticResource("Background"));
    border.StrokeThickness = 1;

    var grid = new Grid {
      Padding = new Thickness(2),
      WidthRequest = 250
    };

    var label = new Label {
      Margin = new Thickness(5, 0, 0, 0),
      LineBreakMode = LineBreakMode.WordWrap,
      Style = (Style)FindStaticResource("GenericLabelPlainBold"),
      VerticalOptions = LayoutOptions.Center
    };
    // The path is relative, so the text comes from whatever BindingContext the view is given.
    label.SetBinding(Label.TextProperty, new Binding(nameof(Publisher.Name)));

    grid.Children.Add(label);
    border.Content = grid;
    return border;
  }

  private object FindStaticResource(string key) {
    if (Resources.TryGetValue(key, out var value)) {
      return value;
    }
    // If Application.Current is null, the comparison is false and the method returns null.
    if (Application.Current?.Resources.TryGetValue(key, out value) == true) {
      return value;
    }
    return null;
  }
}
