namespace Zendavia.Controls;

/// <summary>
/// Konfiguration für ein Overlay-Element welches immer sichtbar ist.
/// </summary>
public sealed class OverlayEntry
{
    /// <summary>
    /// Eindeutiger Schlüssel für Aktualisierung/Entfernung.
    /// </summary>
    public string Key { get; }
    /// <summary>
    /// Erstellt ein Overlay zu einem Key.
    /// </summary>
    public OverlayEntry(string key, View view)
    {
        // Key and View are fixed after construction; the remaining settings may change later.
        Key = key;
        View = view;
    }
    /// <summary>
    /// Der zu zeichnende Element-Baum als overlay.
    /// </summary>
    public View View { get; }
    /// <summary>
    /// Verankerung des Overlays.
    /// </summary>
    public OverlayAnchor Anchor { get; set; }
    /// <summary>
    /// Ziel des Fokus für das Overlay
    /// </summary>
    public IDisposable? FocusScope { get; set; }
    /// <summary>
    /// Mögliche Ränder zum Overlay
    /// </summary>
    public Thickness Margin { get; set; } = default;
    /// <summary>
    /// Ist das overlay sichtbar
    /// </summary>
    public bool IsVisible { get; set; }
    /// <summary>
    /// Z-Index für die gleichzeitige Sortierung mehrerer
    /// Overlays.
    /// </summary>
    public int ZIndex { get; set; } = 0;
    /// <summary>
    /// Optionales Element, an dem das Overlay verankert wird.
    /// </summary>
    public WeakReference<VisualElement?>? AnchorElement { get; set; }
}
