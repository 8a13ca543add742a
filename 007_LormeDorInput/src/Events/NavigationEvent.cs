using LormeDor.Input.Enums;

namespace LormeDor.Input.Events;

/// <summary>
/// Represents a navigation event communicating a navigation button was pressed or released.
/// </summary>
/// <param name="Button">The navigation button type related to the event.</param>
/// <param name="Pressed">Whether the navigation button was pressed or released.</param>
public readonly record struct NavigationEvent(NavigationButton Button, bool Pressed, float Intensity);
