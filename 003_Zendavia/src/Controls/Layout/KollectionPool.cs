using Zendavia.Mvvm;

namespace Zendavia.Controls.Layout;

/// <summary>
/// A pool of kollections as a row of the admin kollection sets page shows it: its image.
/// </summary>
public partial class KollectionPool : ZendaviaPresentationObject
{
    [ObservableProperty]
    private string? imageUrl;
}
