using LormeDor.Input.Enums;
using LormeDor.Input.Events;

namespace LormeDor.Input.Interfaces;

/// <summary>
/// Encapsulates logic used to map raw input from an <see cref="IInputSource"/> to a <see cref="Enums.NavigationButton"/>.
/// </summary>
public interface IRawInputMapper {
    /// <summary>
    /// Returns false when the raw event has no navigation meaning; navButton is then not to be
    /// used.
    /// </summary>
    bool TryMapToNavigationButton(RawInputEvent rawEvent, out NavigationButton navButton);
}
