/*
 * Chooses the placeholder template for items that implement ISupportsPlaceholders and report
 * IsPlaceholder. Every other item, null included, gets the regular item template, and both
 * templates must be set when the selector is created.
 */
using Microsoft.Maui.Controls;

namespace Zendavia.Utilities.Virtualization
{
    public class PlaceholderDataTemplateSelector : DataTemplateSelector
    {

        public required DataTemplate PlaceholderTemplate { get; set; }
        public required DataTemplate ItemTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object? item, BindableObject container)
        {
            if (item is ISupportsPlaceholders placeholder && placeholder.IsPlaceholder)
            {
                return PlaceholderTemplate;
            }

            return ItemTemplate;
        }
    }
}
