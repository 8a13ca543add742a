using Zendavia.Controls.Layout;
using Zendavia.Models.Admins;
using Microsoft.Maui.Controls;

namespace Zendavia.Pages.Admins;

public partial class AdminVersioningPage : CoreContentPage
{
    /// <summary>
    /// Created once and shared across all rows, since the lambda reads only its argument; typed
    /// binding avoids reflection lookups.
    /// </summary>
    private static readonly BindingBase ExternalSourceNameBinding =
        Binding.Create(static (AdminExternalGameSource source) => source.SourceName);

    /// <summary>
    /// Binds the preformatted string, so date formatting is decided by the model, not here.
    /// </summary>
    private static readonly BindingBase ExternalSourceCreatedDateBinding =
        Binding.Create(static (AdminExternalGameSource source) => source.CreatedDateString);
}
