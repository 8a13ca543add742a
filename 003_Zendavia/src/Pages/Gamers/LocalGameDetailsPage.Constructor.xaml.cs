/*
 * Builds the page around an injected view model, passing it to the base page and using it as the
 * XAML binding context.
 */
using Zendavia.Controls.Layout;
using Microsoft.Maui.Controls;

using Zendavia.ViewModels.Gamers;

namespace Zendavia.Pages.Gamers;

public partial class LocalGameDetailsPage : CoreContentPage
{
    public LocalGameDetailsPage(LocalGameDetailsViewModel viewModel) : base(viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
    }

    private sealed partial class Helpers
    {
        public Helpers()
        {
        }

        /// <summary>
        /// Pairs a string with true, so "x" becomes ("x", true).
        /// </summary>
        private static (string, bool) WithTrueFlag(string value)
        {
            return (value, true);
        }
    }
}
