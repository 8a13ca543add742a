namespace Zendavia.Controls;

/// <summary>
/// Single-line text input of the admin pages; text, placeholder and clear button come from
/// <see cref="Entry"/>.
/// </summary>
public class Input : Entry
{
}
