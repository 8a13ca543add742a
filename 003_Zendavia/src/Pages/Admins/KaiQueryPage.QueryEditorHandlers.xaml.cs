/*
 * Code-behind handlers for a page of admin queries; each first checks that the page's
 * BindingContext is a KaiQueryViewModel, silently returns otherwise, then hands the work to the
 * view model. Adding goes through an editor dialog whose OK result feeds AddQueryCommand; edit and
 * delete take the query from the tap's parameter.
 */
using Microsoft.Maui.Graphics;
using Zendavia.Controls.Layout;
using Zendavia.Models.Admins;
using Zendavia.Services.Dialogs;
using Zendavia.ViewModels.Admins;

namespace Zendavia.Pages.Admins;

public partial class KaiQueryPage : CoreContentPage
{
    public KaiQueryPage()
    {
        InitializeComponent();
        TitleContentView = new GObj.H.Stretch(H1, new Ico(FontAwesome.Solid.Search) { ContentSize = 24, ContentColor = AccentColor, Margin = new Thickness(4, 0, 8, 0) }).Fill().Row().Center();
        Content = MainGrid;
    }

    private void AddQueryAction(object? sender, System.EventArgs e)
    {
        if (BindingContext is not KaiQueryViewModel vm)
            return;

        // Built with null rather than an existing query.
        var dialog = new AdminQueryEditorDialog(null);
        dialog.FromRight();

        // The command runs only when the dialog reports OK.
        dialog.OnOKClicked.Subscribe(query =>
        {
            vm.AddQueryCommand.Execute(query);
        });
        dialog.Show();
    }

    private void EditQueryAction(object? sender, TappedEventArgs args)
    {
        if (BindingContext is not KaiQueryViewModel vm)
            return;

        if (args.Parameter is not AdminKaiQuery query)
            return;

        vm.EditQueryCommand.Execute(query);
    }

    private void DeleteQueryAction(object? sender, TappedEventArgs args)
    {
        if (BindingContext is not KaiQueryViewModel vm)
            return;

        if (args.Parameter is not AdminKaiQuery query)
            return;

        vm.DeleteQueryCommand.Execute(query);
    }

    private void QueryToggleAction(object? sender, System.EventArgs e)
    {
        if (BindingContext is not KaiQueryViewModel vm)
            return;

        // The query comes from the switch's own binding context, so toggles from any other sender
        // are ignored.
        if (sender is not Switch { BindingContext: AdminKaiQuery query })
            return;

        vm.UpdateQuery(query);
    }
}
