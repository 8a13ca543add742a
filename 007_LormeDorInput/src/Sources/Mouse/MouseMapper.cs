using LormeDor.Input.Enums;
using LormeDor.Input.Events;
using LormeDor.Input.Interfaces;

namespace LormeDor.Input.Sources.Mouse;

/// <summary>
/// Mouse to NavigationButton mapper. Sibling of <c>GamepadMapper</c>.
/// <para>
/// Today only the two side buttons are mapped, to <see cref="NavigationButton.PrevTab"/>
/// (mouse-back) and <see cref="NavigationButton.NextTab"/> (mouse-forward). Any other
/// button returns no mapping.
/// </para>
/// </summary>
public sealed class MouseMapper : IRawInputMapper
{
	/// <summary>
	/// Only mouse ButtonDown/ButtonUp events whose Code is a MouseButton can map; every other event
	/// yields false with navButton set to None.
	/// </summary>
	public bool TryMapToNavigationButton(RawInputEvent rawEvent, out NavigationButton navButton)
	{
		navButton = NavigationButton.None;

		if (rawEvent.SourceType != RawInputSourceType.Mouse)
			return false;

		if (rawEvent.Type is not (RawInputType.ButtonDown or RawInputType.ButtonUp))
			return false;

		if (rawEvent.Code is not MouseButton btn)
			return false;

		navButton = btn switch
		{
			MouseButton.XButton1 => NavigationButton.PrevTab,
			MouseButton.XButton2 => NavigationButton.NextTab,
			_ => NavigationButton.None,
		};
		// The switch falls back to None for unmapped buttons, so comparing against None doubles as
		// the success result.
		return navButton != NavigationButton.None;
	}
}
