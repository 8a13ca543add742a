/*
 * Reads one SDL gamepad and turns its SDL events into RawInputEvent notifications. The constructor
 * makes sure SDL is running, opens the first gamepad already present, and then registers itself so
 * that SDL sends events to HandleSdlEvent. Hot-plug events open or close the tracked gamepad.
 * Button and axis events become ButtonDown, ButtonUp and Axis raw events raised through
 * InputReceived, and each carries the SDL button or axis value as its code for a mapper to
 * translate. Only one gamepad is held at a time: every add and every remove checks the shared
 * state in _gamepad and _gamepadId.
 */
using LormeDor.Input.Enums;
using LormeDor.Input.Events;
using LormeDor.Input.Interfaces;
using LormeDor.Input.Utility;
using LormeDor.Core.SDL.Interfaces;
using Microsoft.Extensions.Logging;
using SDL;
using System.Collections.Generic;

namespace LormeDor.Input.Sources.Gamepad;

public unsafe class GamepadInputSource : ISdlEventHandler, IInputSource
{
	private readonly ISdlManager _sdl;
	private readonly ILogger _logger;

	/// <summary>
	/// Open SDL handle for the tracked gamepad, or null when none is open; while it is non-null,
	/// further add events are ignored.
	/// </summary>
	private SDL_Gamepad* _gamepad;
	/// <summary>
	/// Instance id of the open gamepad, compared on removal so that another device's disconnect is
	/// ignored.
	/// </summary>
	private SDL_JoystickID _gamepadId;

	private readonly GamepadMapper _mapper = new();

	public InputDeviceType InputDeviceType { get; private set; } = InputDeviceType.GamepadUnknown;

	public IRawInputMapper InputMapper { get; } = new GamepadMapper();

	public GamepadInputSource(ISdlManager sdl, ILogger<GamepadInputSource> logger)
	{
		_sdl = sdl;
		_logger = logger;

		// SDL must be initialised before InitializeGamepads queries devices, and the startup scan
		// runs before this source is registered for events.
		_sdl.EnsureInitialized();
		InitializeGamepads();

		_sdl.RegisterEventHandler(this);
	}

	/// <summary>
	/// Dispatches on the event type; the union member read (gdevice, gbutton or gaxis) must match
	/// that type. Any other event type is ignored.
	/// </summary>
	public void HandleSdlEvent(SDL_Event* sdlEvent, long timestampMs)
	{
		switch (sdlEvent->Type)
		{
			case SDL_EventType.SDL_EVENT_GAMEPAD_ADDED:
				HandleGamepadAdded(sdlEvent->gdevice.which);
				break;
			case SDL_EventType.SDL_EVENT_GAMEPAD_REMOVED:
				HandleGamepadRemoved(sdlEvent->gdevice.which);
				break;
			case SDL_EventType.SDL_EVENT_GAMEPAD_BUTTON_DOWN:
				HandleButtonPressed(sdlEvent->gbutton.Button, timestampMs);
				break;
			case SDL_EventType.SDL_EVENT_GAMEPAD_BUTTON_UP:
				HandleButtonReleased(sdlEvent->gbutton.Button, timestampMs);
				break;
			case SDL_EventType.SDL_EVENT_GAMEPAD_AXIS_MOTION:
				HandleAxisChanged(sdlEvent->gaxis.Axis, sdlEvent->gaxis.value, timestampMs);
				break;
		}
	}

	public RawInputSourceType SourceType { get; }
	public event EventHandler<RawInputEvent>? InputReceived;

	private void InitializeGamepads()
	{
		if (!SDL3.SDL_HasGamepad())
		{
			return;
		}

		int count = 0;
		// SDL writes the number of returned ids into count.
		SDL_JoystickID* ids = SDL3.SDL_GetGamepads(&count);

		for (int i = 0; i < count; i++)
		{
			// Opening can fail for an id; the loop then tries the next id and stops at the first
			// gamepad that opens.
			HandleGamepadAdded(ids[i]);
			if (_gamepad != null)
			{
				break; // 単一ゲームパッドのみサポート
			}
		}
	}

	private void HandleGamepadAdded(SDL_JoystickID gamepadId)
	{
		// A second controller is ignored while one is already open.
		if (_gamepad != null) return;

		var gamepad = SDL3.SDL_OpenGamepad(gamepadId);
		if (gamepad == null) return;

		var type = SDL3.SDL_GetGamepadType(gamepad);

		_logger.LogInformation("Gamepad connected: '{GamepadName}'", SDL3.SDL_GetGamepadName(gamepad));
		_gamepad = gamepad;
		_gamepadId = gamepadId;
		// Any SDL type missing from _deviceTypeMap becomes GamepadUnknown.
		InputDeviceType = GetGamepadDeviceType(type);
	}

	private void HandleGamepadRemoved(SDL_JoystickID gamepadId)
	{
		// Only the tracked gamepad is closed; removing any other id does nothing.
		if (_gamepad == null || gamepadId != _gamepadId) return;

		_logger.LogInformation("Gamepad disconnected: '{GamepadName}'", SDL3.SDL_GetGamepadName(_gamepad));
		SDL3.SDL_CloseGamepad(_gamepad);
		_gamepad = null;
		// Clearing both fields lets the next add event open a new device.
		_gamepadId = default;
	}

	private void HandleButtonPressed(SDL_GamepadButton button, long timestampMs)
	{
		// A press carries full intensity 1.0, and a release carries 0.
		var rawEvent = new RawInputEvent(SourceType, RawInputType.ButtonDown, timestampMs, button, 1.0f);
		InputReceived?.Invoke(this, rawEvent);
	}

	private void HandleButtonReleased(SDL_GamepadButton button, long timestampMs)
	{
		var rawEvent = new RawInputEvent(SourceType, RawInputType.ButtonUp, timestampMs, button, 0);
		InputReceived?.Invoke(this, rawEvent);
	}

	/// <summary>
	/// 軸ごとの不感帯に基づいてアナログ軸値を判定し、RawInputEvent を作成してイベントを発行します。
	/// </summary>
	/// <remarks>
	/// トリガーは 8191 (約 25%)、スティックは 9830 (約 30%) を不感帯のしきい値とします。
	/// スティックが不感帯内にある場合は、正負両方向の解放を伝えるため ±0.01 の不感帯イベントを 2 つ発行します。
	/// それ以外は -1.0 ～ 1.0 に正規化した値を Intensity として、不感帯内かどうかとともに発行します。
	/// </remarks>
	private void HandleAxisChanged(SDL_GamepadAxis axis, short axisValue, long timestampMs)
	{
		bool isTrigger = axis is SDL_GamepadAxis.SDL_GAMEPAD_AXIS_LEFT_TRIGGER
							  or SDL_GamepadAxis.SDL_GAMEPAD_AXIS_RIGHT_TRIGGER;

		// トリガーは約 25%、スティックは約 30% を不感帯とする
		const short TriggerThreshold = InputConstants.TRIGGER_DEADZONE;
		const short StickThreshold = InputConstants.THUMBSTICK_DEADZONE;
		short threshold = isTrigger ? TriggerThreshold : StickThreshold;

		// The value is widened to int because Math.Abs on a short throws for short.MinValue
		// (-32768).
		bool isOnDeadZone = Math.Abs((int)axisValue) < threshold;

		// Example: a left stick resting inside its dead zone on LEFTX sends 0.01 and -0.01, both
		// flagged as dead zone, and GamepadMapper turns them into Right and Left, so either held
		// direction gets its release.
		if (!isTrigger && isOnDeadZone)
		{
			// スティックが不感帯内: 正負両方向の解放を通知する
			var upEvent = new RawInputEvent(SourceType, RawInputType.Axis, timestampMs, axis, 0.01f, true);
			var downEvent = new RawInputEvent(SourceType, RawInputType.Axis, timestampMs, axis, -0.01f, true);
			InputReceived?.Invoke(this, upEvent);
			InputReceived?.Invoke(this, downEvent);
			return;
		}

		// アナログ軸値を -1.0 ～ 1.0 に正規化してイベントを発行
		float intensity = axisValue / InputConstants.SHORT_MAX_AS_FLOAT;

		// Triggers are never split: inside their dead zone they still send one event with the
		// scaled value and isOnDeadZone true. Outside the dead zone, a stick value of -16384 gives
		// a negative intensity, which the mapper sends to its negative-direction table.
		var rawEvent = new RawInputEvent(SourceType, RawInputType.Axis, timestampMs, axis, intensity, isOnDeadZone);
		InputReceived?.Invoke(this, rawEvent);
	}

	/// <summary>
	/// SDL のゲームパッド種別を InputDeviceType に対応付ける
	/// </summary>
	private static readonly Dictionary<SDL_GamepadType, InputDeviceType> _deviceTypeMap = new()
	{
		[SDL_GamepadType.SDL_GAMEPAD_TYPE_GAMECUBE] = InputDeviceType.GamepadGamecube,
		[SDL_GamepadType.SDL_GAMEPAD_TYPE_NINTENDO_SWITCH_JOYCON_LEFT] = InputDeviceType.GamepadSwitchJoyconLeft,
		[SDL_GamepadType.SDL_GAMEPAD_TYPE_NINTENDO_SWITCH_JOYCON_PAIR] = InputDeviceType.GamepadSwitchJoyconPair,
		[SDL_GamepadType.SDL_GAMEPAD_TYPE_NINTENDO_SWITCH_JOYCON_RIGHT] = InputDeviceType.GamepadSwitchJoyconRight,
		[SDL_GamepadType.SDL_GAMEPAD_TYPE_NINTENDO_SWITCH_PRO] = InputDeviceType.GamepadSwitchPro,
		[SDL_GamepadType.SDL_GAMEPAD_TYPE_PS3] = InputDeviceType.GamepadPlayStation3,
		[SDL_GamepadType.SDL_GAMEPAD_TYPE_PS4] = InputDeviceType.GamepadPlayStation4,
		[SDL_GamepadType.SDL_GAMEPAD_TYPE_PS5] = InputDeviceType.GamepadPlayStation5,
		[SDL_GamepadType.SDL_GAMEPAD_TYPE_XBOX360] = InputDeviceType.GamepadXbox360,
		[SDL_GamepadType.SDL_GAMEPAD_TYPE_XBOXONE] = InputDeviceType.GamepadXboxOne,
	};

	private static InputDeviceType GetGamepadDeviceType(SDL_GamepadType gamepadType)
	{
		return _deviceTypeMap.TryGetValue(gamepadType, out var deviceType)
			? deviceType
			: InputDeviceType.GamepadUnknown;
	}
}
