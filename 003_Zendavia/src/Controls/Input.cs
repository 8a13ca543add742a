namespace Zendavia.Controls;

/// <summary>
/// Single-line text input of the admin pages; text, placeholder and clear button come from
/// <see cref="Entry"/>.
/// </summary>
public class Input : Entry
{
    /// <summary>Raised when the input gains (true) or loses (false) focus.</summary>
    public event EventHandler<bool>? FocusChanged;

    public Input()
    {
        Focused += (_, _) => FocusChanged?.Invoke(this, true);
        Unfocused += (_, _) => FocusChanged?.Invoke(this, false);
    }
}
