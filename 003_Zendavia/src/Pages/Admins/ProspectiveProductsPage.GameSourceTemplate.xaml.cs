namespace Zendavia.Pages.Admins;

using System.Linq;
using Zendavia.Controls.Layout;
using Zendavia.Core.Abstractions;
using Zendavia.Core.Reactive.Abstractions;
using Zendavia.Models.Admins;
using Zendavia.Services.Abstractions;
using Zendavia.Services.Abstractions.Admins;
using Microsoft.Maui.Controls;

/// <summary>
/// Admin page listing prospective game sources from external providers.
/// </summary>
public partial class ProspectiveProductsPage : CoreContentPage
{
    public ProspectiveProductsPage()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Item template for a prospective game source: name, creation date and the editable availability and free-to-play flags.
    /// </summary>
    internal static DataTemplate GameSourceTemplate { get; } = new(() =>
    {
        // The factory runs once per displayed item, so each row gets its own controls while the
        // template itself is shared.
        var sourceName = new Label();
        sourceName.SetBinding(Label.TextProperty, static (AdminExternalProviderGameSource source) => source.SourceName);

        var createdDate = new Label();
        createdDate.SetBinding(Label.TextProperty, static (AdminExternalProviderGameSource source) => source.CreatedDateString);

        var available = new CheckBox();
        // TwoWay means toggling the box writes the new value back to the item's Available
        // property.
        available.SetBinding(CheckBox.IsCheckedProperty, static (AdminExternalProviderGameSource source) => source.Available, BindingMode.TwoWay);

        var freeToPlay = new CheckBox();
        freeToPlay.SetBinding(CheckBox.IsCheckedProperty, static (AdminExternalProviderGameSource source) => source.FreeToPlay, BindingMode.TwoWay);

        // Child order fixes the row's visible order: name, date, available, free to play.
        return new HorizontalStackLayout
        {
            Children = { sourceName, createdDate, available, freeToPlay }
        };
    });
}
