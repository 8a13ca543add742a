/*
 * Builds the item template for a list of external game sources: each row is a one-pixel bordered
 * 250 by 30 grid holding two labels in the same cell, with the source name on the left and its
 * creation date on the right.
 */
using Zendavia.Controls.Layout;
using Zendavia.Models.Admins;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using System;

namespace Zendavia.Pages.Admins;

public partial class ProspectiveProductsPage : CoreContentPage
{
    #region Methods

    /// <summary>
    /// The factory lambda runs once per displayed item, so every row gets its own Border and
    /// labels, and each call returns a fresh template.
    /// </summary>
    public static DataTemplate LoadDataTemplate() => new(() => new Border()
    {
        StrokeThickness = 1,
        Content = new Grid
        {
            HeightRequest = 30,
            WidthRequest = 250,
            Children =
            {
                new Label
                {
                    Margin = new(5, 0, 0, 0),
                    VerticalOptions = LayoutOptions.Center,
                }
                .Invoke(self =>
                {
                    // Compiled one-way binding: the getter pairs the value with true to mark it
                    // valid, the null setter means no write-back, and the handler entry re-reads
                    // SourceName when the item raises a change for it.
                    self.SetBinding(Label.TextProperty, new TypedBinding<AdminExternalGameSource, string>(c => (c.SourceName, true), null, new[] { new Tuple<Func<AdminExternalGameSource, object>, string>(c => c, "SourceName") }));
                }),
                new Label
                {
                    Margin = new(0, 0, 5, 0),
                    HorizontalTextAlignment = TextAlignment.End,
                    VerticalOptions = LayoutOptions.Center
                }
                .Invoke(self =>
                {
                    // Same binding pattern for CreatedDateString. The end alignment and five-unit
                    // right margin keep it clear of the name label sharing this cell.
                    self.SetBinding(Label.TextProperty, new TypedBinding<AdminExternalGameSource, string>(c => (c.CreatedDateString, true), null, new[] { new Tuple<Func<AdminExternalGameSource, object>, string>(c => c, "CreatedDateString") }));
                }),
            }
        }
    }
    .Invoke(self =>
    {
        // The stroke brush is read from the application resources once, when each row is created.
        // If there is no current application, the stroke is set to null.
        self.SetValue(Border.StrokeProperty, Application.Current?.Resources["Background"]);
    }));
    #endregion
}
