/*
 * Builds a data template that creates a FamilySettingTab for each item, binding the tab to that
 * item and its delete and view commands to the nearest ancestor binding context of type
 * AccountSettingsViewModel.
 */
using Zendavia.Controls.CustomControls;
using Zendavia.Controls.Layout;
using Zendavia.Extensions;
using Zendavia.Models;
using Zendavia.ViewModels.Gamers;

namespace Zendavia.Pages.Gamers;

public partial class AccountSettingsPage
{
    protected DataTemplate? LoadDataTemplate() =>
        new DataTemplate(() =>
        {
            var tab = new FamilySettingTab();
            // Commands come from the ancestor view model because inside the template the binding
            // context is the item itself.
            tab.SetBinding(FamilySettingTab.DeleteCommandProperty, new Binding
            {
                Source = new RelativeBindingSource(
                    RelativeBindingSourceMode.FindAncestorBindingContext,
                    typeof(AccountSettingsViewModel)),
                Path = "DeleteFamilyProfileCommand"
            });
            // Path "." passes the whole item, not one of its properties.
            tab.SetBinding(FamilySettingTab.ItemProperty, new Binding { Path = "." });
            tab.SetBinding(FamilySettingTab.ViewCommandProperty, new Binding
            {
                Source = new RelativeBindingSource(
                    RelativeBindingSourceMode.FindAncestorBindingContext,
                    typeof(AccountSettingsViewModel)),
                Path = "ViewFamilyProfileCommand"
            });
            return tab;
        });
}
