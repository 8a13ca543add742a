/*
 * Supplies new binding objects for rows showing AdminKaiQuery items: typed bindings read each
 * row's fields, while both sort commands are bound by name and receive the row itself as their
 * parameter.
 */
using Zendavia.Models.Admins;
using Zendavia.ViewModels.Admins;
using Microsoft.Maui.Controls;

namespace Zendavia.Pages.Admins;

public partial class KaiQueryPage : global::Zendavia.Controls.Layout.CoreContentPage
{
    private static class KaiQueryBindings
    {
        /// <summary>
        /// This is a string path, so the name is resolved at runtime against the target's binding
        /// context; renaming the command gives no compile error.
        /// </summary>
        public static BindingBase SortOrderDownCommand() =>
            new Binding("SortOrderDownCommand");

        /// <summary>
        /// The identity lambda binds to the source object itself, passing the whole AdminKaiQuery
        /// to the command.
        /// </summary>
        public static BindingBase SortOrderDownCommandParameter() =>
            Binding.Create(static (AdminKaiQuery query) => query);

        public static BindingBase SortOrderUpCommand() =>
            new Binding("SortOrderUpCommand");

        public static BindingBase SortOrderUpCommandParameter() =>
            Binding.Create(static (AdminKaiQuery query) => query);

        public static BindingBase SortOrder() =>
            Binding.Create(static (AdminKaiQuery query) => query.SortOrder);

        public static BindingBase Title() =>
            Binding.Create(static (AdminKaiQuery query) => query.Title);

        public static BindingBase Query() =>
            Binding.Create(static (AdminKaiQuery query) => query.Query);

        public static BindingBase Enabled() =>
            Binding.Create(static (AdminKaiQuery query) => query.Enabled);
    }
}
