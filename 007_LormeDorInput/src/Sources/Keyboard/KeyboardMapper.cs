/*
 * Maps keyboard raw events to NavigationButton values through one static key table.
 * KeyboardInputSource reads the same table directly to decide which keys it forwards at all.
 */
using LormeDor.Input.Enums;
using LormeDor.Input.Events;
using LormeDor.Input.Interfaces;
using System.Collections.Generic;
using Windows.System;

namespace LormeDor.Input.Sources.Keyboard;

/// <summary>
/// Keyboard to NavigationButton mapper. Sibling of <see cref="LormeDor.Input.Sources.Gamepad.GamepadMapper"/>.
/// </summary>
public sealed class KeyboardMapper : IRawInputMapper
{

	/// <summary>
	/// Several keys can share one button: Space and Enter both give Accept. A key missing from this
	/// table is neither forwarded nor mapped.
	/// </summary>
	public static readonly IReadOnlyDictionary<VirtualKey, NavigationButton> KeyToNav =
		new Dictionary<VirtualKey, NavigationButton>
		{
		[VirtualKey.Up] = NavigationButton.Up,
		[VirtualKey.Down] = NavigationButton.Down,
		[VirtualKey.Left] = NavigationButton.Left,
		[VirtualKey.Right] = NavigationButton.Right,
		[VirtualKey.Space] = NavigationButton.Accept,
		[VirtualKey.Enter] = NavigationButton.Accept,
		[VirtualKey.Escape] = NavigationButton.Cancel,
		};

	public bool TryMapToNavigationButton(RawInputEvent rawEvent, out NavigationButton navButton)
	{
		navButton = NavigationButton.None;

		if (rawEvent.SourceType != RawInputSourceType.Keyboard) return false;
		// Only press and release events map; any other event type returns false.
		if (rawEvent.Type is not (RawInputType.ButtonDown or RawInputType.ButtonUp)) return false;
		if (rawEvent.Code is not VirtualKey vk) return false;

		return KeyToNav.TryGetValue(vk, out navButton);
	}
}
