using Zendavia.Controls.Layout;
using Zendavia.Models.Admins;
using Microsoft.Maui.Controls;

namespace Zendavia.Pages.Admins;

public partial class AdminVersioningPage : CoreContentPage
{
    /// <summary>
    /// Created fresh for each row, since a binding instance serves a single target; typed
    /// binding avoids reflection lookups.
    /// </summary>
    private static BindingBase ExternalSourceNameBinding =>
        Binding.Create(static (AdminExternalGameSource source) => source.SourceName);

    /// <summary>
    /// Binds the preformatted string, so date formatting is decided by the model, not here.
    /// </summary>
    private static BindingBase ExternalSourceCreatedDateBinding =>
        Binding.Create(static (AdminExternalGameSource source) => source.CreatedDateString);
}
