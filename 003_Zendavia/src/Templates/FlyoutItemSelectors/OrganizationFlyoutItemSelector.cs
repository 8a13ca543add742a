/*
 * Gives the flyout item titled exactly "Home" the OrganizationFlyout template and every other item
 * NormalFlyout, comparing titles ordinally and case-sensitively.
 */
using Microsoft.Maui.Controls;

namespace Zendavia.Templates.FlyoutItemSelectors
{
    public class OrganizationFlyoutItemSelector : DataTemplateSelector
    {
        public DataTemplate NormalFlyout { get; set; }
        public DataTemplate OrganizationFlyout { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // An item that is not a FlyoutItem makes this cast throw.
            var flyoutItem = (FlyoutItem)item;
            return flyoutItem.Title == "Home" ? OrganizationFlyout : NormalFlyout;
        }
    }
}
