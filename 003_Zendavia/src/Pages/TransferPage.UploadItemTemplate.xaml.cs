/*
 * Builds the row layout that shows one upload's name, file size, progress bar and percentage.
 */
using Zendavia.Controls.Layout;
using Zendavia.Models.Search.Gamers;
using Zendavia.Models.Transfers;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Layouts;
using System;

namespace Zendavia.Pages
{
    public partial class TransferPage : CoreContentPage
    {
        /// <summary>
        /// Static, so it uses no page state. The DataTemplate calls this lambda for each item it
        /// realizes, so every row gets its own Grid and controls.
        /// </summary>
        private static DataTemplate CreateUploadItemTemplate() => new DataTemplate(() =>
        {
            // The two Star columns split the leftover width equally between the name and the
            // progress bar. The Auto columns size to the file size and percent text.
            var root = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Auto),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Auto)
                },
                ColumnSpacing = 8
            };
            // Typed lambda bindings set the Grid's context to the UploadItem, so the child
            // bindings below read the same item.
            root.SetBinding(BindableObject.BindingContextProperty, static (UploadItem item) => item);

            var name = new Label();
            name.SetBinding(Label.TextProperty, static (UploadItem item) => item.Name);
            root.Add(name, 0, 0);

            var fileSize = new Label();
            fileSize.SetBinding(Label.TextProperty, static (UploadItem item) => item.FileSize);
            root.Add(fileSize, 1, 0);

            var progress = new ProgressBar();
            progress.SetBinding(ProgressBar.ProgressProperty, static (UploadItem item) => item.Progress);
            root.Add(progress, 2, 0);

            var percent = new Label();
            percent.SetBinding(Label.TextProperty, static (UploadItem item) => item.ProgressAsPercent);
            root.Add(percent, 3, 0);

            // All four controls sit in row 0, one per column.
            return root;
        });
    }
}
