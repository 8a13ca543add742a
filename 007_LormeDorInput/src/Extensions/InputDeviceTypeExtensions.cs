/*
 * Classifies device types: IsGamepad returns true for GamepadUnknown and each listed gamepad
 * model, and false for any other InputDeviceType value, such as Keyboard.
 */
using LormeDor.Input.Enums;

namespace LormeDor.Input.Extensions;

/// <summary>
/// InputDeviceType に対する拡張メソッド
/// </summary>
public static class InputDeviceTypeExtensions
{
	public static bool IsGamepad(this InputDeviceType inputDeviceType)
	{
		// A gamepad model added to the enum must also be added to this pattern, or IsGamepad
		// reports false for it.
		return inputDeviceType
			is InputDeviceType.GamepadUnknown
			or InputDeviceType.GamepadXbox360
			or InputDeviceType.GamepadXboxOne
			or InputDeviceType.GamepadPlayStation3
			or InputDeviceType.GamepadPlayStation4
			or InputDeviceType.GamepadPlayStation5
			or InputDeviceType.GamepadSwitchPro
			or InputDeviceType.GamepadSwitchJoyconLeft
			or InputDeviceType.GamepadSwitchJoyconRight
			or InputDeviceType.GamepadSwitchJoyconPair
			or InputDeviceType.GamepadGamecube
			;
	}
}
