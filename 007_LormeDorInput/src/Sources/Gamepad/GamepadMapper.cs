/*
 * Translates gamepad RawInputEvents into NavigationButton values. Button events look up the SDL
 * button in _buttonMapping. Axis events choose the positive or negative direction table by the
 * sign of Intensity, so one axis can stand for two buttons. Events from another source type, or
 * events whose code is the wrong type, return false.
 */
using LormeDor.Input.Enums;
using LormeDor.Input.Events;
using LormeDor.Input.Interfaces;
using SDL;
using System.Collections.Generic;

namespace LormeDor.Input.Sources.Gamepad;

/// <summary>
/// ゲームパッド関連の処理を集約
/// </summary>
public class GamepadMapper : IRawInputMapper
{
	/// <summary>
	/// Face buttons use SDL's positional names, so Accept is the bottom face button whatever label
	/// the controller prints on it.
	/// </summary>
	private readonly Dictionary<SDL_GamepadButton, NavigationButton> _buttonMapping = new()
	{
		[SDL_GamepadButton.SDL_GAMEPAD_BUTTON_START] = NavigationButton.Menu,
		[SDL_GamepadButton.SDL_GAMEPAD_BUTTON_BACK] = NavigationButton.View,
		[SDL_GamepadButton.SDL_GAMEPAD_BUTTON_SOUTH] = NavigationButton.Accept,
		[SDL_GamepadButton.SDL_GAMEPAD_BUTTON_EAST] = NavigationButton.Cancel,
		[SDL_GamepadButton.SDL_GAMEPAD_BUTTON_DPAD_UP] = NavigationButton.Up,
		[SDL_GamepadButton.SDL_GAMEPAD_BUTTON_DPAD_DOWN] = NavigationButton.Down,
		[SDL_GamepadButton.SDL_GAMEPAD_BUTTON_DPAD_LEFT] = NavigationButton.Left,
		[SDL_GamepadButton.SDL_GAMEPAD_BUTTON_DPAD_RIGHT] = NavigationButton.Right,
		[SDL_GamepadButton.SDL_GAMEPAD_BUTTON_RIGHT_SHOULDER] = NavigationButton.NextTab,
		[SDL_GamepadButton.SDL_GAMEPAD_BUTTON_LEFT_SHOULDER] = NavigationButton.PrevTab,
		[SDL_GamepadButton.SDL_GAMEPAD_BUTTON_WEST] = NavigationButton.Context1,
		[SDL_GamepadButton.SDL_GAMEPAD_BUTTON_NORTH] = NavigationButton.Context2,
		[SDL_GamepadButton.SDL_GAMEPAD_BUTTON_LEFT_STICK] = NavigationButton.Context3,
		[SDL_GamepadButton.SDL_GAMEPAD_BUTTON_RIGHT_STICK] = NavigationButton.Context4,
	};

	/// <summary>
	/// アナログ軸の正方向 (0 を含む) をナビゲーションボタンに対応付ける。
	/// </summary>
	private readonly Dictionary<SDL_GamepadAxis, NavigationButton> _positiveAxisMapping = new()
	{
		[SDL_GamepadAxis.SDL_GAMEPAD_AXIS_LEFTY] = NavigationButton.Down,
		[SDL_GamepadAxis.SDL_GAMEPAD_AXIS_LEFTX] = NavigationButton.Right,
		[SDL_GamepadAxis.SDL_GAMEPAD_AXIS_RIGHT_TRIGGER] = NavigationButton.NextPage,
		[SDL_GamepadAxis.SDL_GAMEPAD_AXIS_LEFT_TRIGGER] = NavigationButton.PrevPage,
		[SDL_GamepadAxis.SDL_GAMEPAD_AXIS_RIGHTY] = NavigationButton.ScrollDown,
		[SDL_GamepadAxis.SDL_GAMEPAD_AXIS_RIGHTX] = NavigationButton.ScrollRight,
	};

	/// <summary>
	/// Negative direction only. Triggers have no entry here, so a negative trigger intensity maps
	/// to nothing.
	/// </summary>
	private readonly Dictionary<SDL_GamepadAxis, NavigationButton> _negativeAxisMapping = new()
	{
		[SDL_GamepadAxis.SDL_GAMEPAD_AXIS_LEFTY] = NavigationButton.Up,
		[SDL_GamepadAxis.SDL_GAMEPAD_AXIS_LEFTX] = NavigationButton.Left,
		[SDL_GamepadAxis.SDL_GAMEPAD_AXIS_RIGHTY] = NavigationButton.ScrollUp,
		[SDL_GamepadAxis.SDL_GAMEPAD_AXIS_RIGHTX] = NavigationButton.ScrollLeft,
	};


	public bool TryMapToNavigationButton(RawInputEvent rawEvent, out NavigationButton navButton)
	{
		navButton = NavigationButton.None;

		if (rawEvent.SourceType != RawInputSourceType.Gamepad)
		{
			return false;
		}

		// ButtonDown と ButtonUp の両方を処理
		if (rawEvent.Type is RawInputType.ButtonDown or RawInputType.ButtonUp)
		{
			// A button event whose code is not an SDL_GamepadButton skips the axis check and
			// reaches the final false.
			if (rawEvent.Code is SDL_GamepadButton btn)
			{
				return _buttonMapping.TryGetValue(btn, out navButton);
			}
		}

		// axis はボタンかのように扱う
		if (rawEvent.Type is RawInputType.Axis)
		{
			if (rawEvent.Code is SDL_GamepadAxis axis)
			{
				// Zero counts as positive, and NaN fails both comparisons and throws. As a result,
				// the ±0.01 dead-zone pair from GamepadInputSource reaches both tables; for
				// example, LEFTY yields Down and Up.
				return rawEvent.Intensity switch
				{
					>= 0f => _positiveAxisMapping.TryGetValue(axis, out navButton),
					< 0f => _negativeAxisMapping.TryGetValue(axis, out navButton),
					_ => throw new ArgumentException("rawEvent.AxisValue is NaN", nameof(rawEvent)),
				};
			}
		}
		return false;
	}
}
