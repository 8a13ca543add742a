using Zendavia.Controls.Layout;
using Microsoft.Maui.Controls;

namespace Zendavia.Pages.Gamers;

public partial class LocalGameDetailsPage : CoreContentPage
{
    public LocalGameDetailsPage()
    {
        // Loads the XAML-defined layout; named elements stay null until this call runs.
        InitializeComponent();
    }

    private sealed partial class Helpers
    {
        public Helpers()
        {
        }

        /// <summary>
        /// The flag is always true, whatever value is passed, including null.
        /// </summary>
        private static (string, bool) WithTrueFlag(string value)
        {
            return (value, true);
        }
    }
}
