/*
 * Builds the new-query form in code as a vertical stack and binds every control by name to the
 * page's KaiQueryViewModel. No binding sets a source, so each one resolves against the
 * BindingContext the section inherits. Visibility follows view-model flags: the date picker
 * follows DailyActive, and the editing flag switches between the Cancel/Save pair and the Create
 * button.
 */
using CommunityToolkit.Maui.Converters;
using Zendavia.Controls.Layout;
using Zendavia.Models.Admins;
using Zendavia.Models.Search.Gamers;
using Zendavia.ViewModels.Admins;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Zendavia.Pages.Admins;

public partial class KaiQueryPage : CoreContentPage
{
    /// <summary>
    /// Each call returns a new control tree, so calling it twice gives two separately bound forms.
    /// </summary>
    private View BuildNewQuerySection()
    {
        var titleEntry = new Entry { Placeholder = "Title" };
        // TwoWay lets typed text flow back into NewQueryTitle, which commands such as
        // CreateQueryCommand can then read.
        titleEntry.SetBinding(Entry.TextProperty, new Binding(nameof(KaiQueryViewModel.NewQueryTitle), BindingMode.TwoWay));

        var queryEditor = new Editor { Placeholder = "Query" };
        queryEditor.SetBinding(Editor.TextProperty, new Binding(nameof(KaiQueryViewModel.NewQueryString), BindingMode.TwoWay));

        var datePicker = new DatePicker();
        datePicker.SetBinding(DatePicker.DateProperty, new Binding(nameof(KaiQueryViewModel.NewQueryDate), BindingMode.TwoWay));
        // The date is only shown, and so only editable, while DailyActive is true.
        datePicker.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(KaiQueryViewModel.DailyActive)));

        var activeImage = new Image();
        activeImage.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(KaiQueryViewModel.HasImage)));
        // This dotted path is a plain string, so renaming ActiveQuery or its Image property is not
        // caught when compiling.
        activeImage.SetBinding(Image.SourceProperty, new Binding("ActiveQuery.Image"));

        var imagePreview = new Image();
        // This preview shows NewQueryImage, the picked image, and is separate from the active
        // query's image above.
        imagePreview.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(KaiQueryViewModel.ImageActive)));
        imagePreview.SetBinding(Image.SourceProperty, new Binding(nameof(KaiQueryViewModel.NewQueryImage)));

        var pickImageButton = new Button { Text = "Pick image" };
        pickImageButton.SetBinding(Button.CommandProperty, new Binding(nameof(KaiQueryViewModel.PickImageCommand)));

        var cancelEditImageButton = new Button { Text = "Cancel" };
        cancelEditImageButton.SetBinding(Button.CommandProperty, new Binding(nameof(KaiQueryViewModel.CancelEditImageCommand)));

        var saveEditImageButton = new Button { Text = "Save" };
        saveEditImageButton.SetBinding(Button.CommandProperty, new Binding(nameof(KaiQueryViewModel.SaveEditImageCommand)));

        var editImageButtons = new HorizontalStackLayout
        {
            Children = { cancelEditImageButton, saveEditImageButton }
        };
        editImageButtons.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(KaiQueryViewModel.QueryEditing)));

        var createQueryButton = new Button { Text = "Create" };
        createQueryButton.SetBinding(Button.CommandProperty, new Binding(nameof(KaiQueryViewModel.CreateQueryCommand)));
        // With InvertedBoolConverter, Create shows exactly when QueryEditing is false, so it never
        // appears together with Cancel and Save.
        createQueryButton.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(KaiQueryViewModel.QueryEditing), converter: new InvertedBoolConverter()));

        // The order of the children is the top-to-bottom order on screen.
        return new VerticalStackLayout
        {
            Children =
            {
                titleEntry,
                queryEditor,
                datePicker,
                activeImage,
                imagePreview,
                pickImageButton,
                editImageButtons,
                createQueryButton
            }
        };
    }
}
