/*
 * Chooses a flyout item template by the item's exact, case-sensitive title: five section titles
 * get KreatorFlyout, "Dashboard" gets KreatorHeaderFlyout, and every other title gets
 * NormalFlyout.
 */
using Microsoft.Maui.Controls;

namespace Zendavia.Templates.FlyoutItemSelectors
{
    public class KreatorFlyoutItemSelector : DataTemplateSelector
    {
        public DataTemplate NormalFlyout { get; set; }
        public DataTemplate KreatorHeaderFlyout { get; set; }
        public DataTemplate KreatorFlyout { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // An item that is not a FlyoutItem makes this cast throw InvalidCastException.
            var flyoutItem = (FlyoutItem)item;
            return flyoutItem.Title switch
            {
                "Bulletin" or "Kreators" or "Biz Center" or "Echelon" or "Insider" => KreatorFlyout,
                "Dashboard" => KreatorHeaderFlyout,
                _ => NormalFlyout,
            };
        }
    }
}
