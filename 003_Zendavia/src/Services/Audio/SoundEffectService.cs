/*
 * Keeps named sound effects and plays them through the shared audio manager. Playback depends on a
 * mute flag and a master volume, both restored from preferences at construction and written back
 * on every change. An effect must be registered under a key before Play can find it.
 */
using LormeDor.Core.Services;

using Microsoft.Extensions.Logging;

using Vortice.Multimedia;
using Vortice.XAudio2;

using Zendavia.Services.Audio.Interfaces;

namespace Zendavia.Services.Audio;

public class SoundEffectService : ISoundEffectService, ISoundEffectCollection
{
    private readonly IAudioManager _audioManager;
    private readonly ILogger _logger;
    private readonly IZendaviaPreferences _preferences;

    public SoundEffectService(IAudioManager audioManager, ILogger<SoundEffectService> logger, IZendaviaPreferences preferences)
    {
        _audioManager = audioManager;
        _logger = logger;
        _preferences = preferences;
        isMuted = _preferences.ControllerNavigationIsMuted;
        volume = _preferences.ControllerNavigationVolume;
        // When audio is unavailable, the stored volume is kept but not applied.
        if (_audioManager.MasterVoice is not null)
        {
            _audioManager.MasterVoice.SetVolume((float)volume);
        }
    }

    private bool isMuted;
    public bool IsMuted
    {
        get => isMuted; set 
        {
            isMuted = value;
            _preferences.ControllerNavigationIsMuted = value;
        }
    }

    private double volume;
    public double Volume
    {
        get => volume;
        set
        {
            // Example: 1.5 becomes 1 and -0.2 becomes 0; the clamped value is the one stored,
            // persisted and applied.
            var clampedValue = Math.Clamp(value, 0, 1);
            volume = clampedValue;
            _preferences.ControllerNavigationVolume = clampedValue;
            if (_audioManager.MasterVoice is not null)
            {
                _audioManager.MasterVoice.SetVolume((float)clampedValue);
            }
        }
    }

    private readonly Dictionary<string, SoundEffect> _soundEffects = new();

    public bool Register(string key, string rawResourceFileName, WaveFormatExtensible? format = null!)
    {
        // A duplicate key keeps the first registration and returns false.
        if (_soundEffects.ContainsKey(key))
        {
            _logger.LogWarning("Attempted to register duplicate sound effect with key '{Key}'", key);
            return false;
        }

        try
        {
            var soundEffect = new SoundEffect(rawResourceFileName, format);
            _soundEffects[key] = soundEffect;

            return true;
        }
        catch (Exception ex)
        {
            // A load failure is logged and returned as false, and nothing is stored, so later Play
            // calls for this key log an unregistered-key error.
            _logger.LogError(ex, "Failed to register sound effect with key '{Key}'", key);
            return false;
        }
    }

    public void Play(string key)
    {
        // The mute check runs before the key lookup, so unregistered keys aren't logged while
        // muted.
        if (IsMuted) return;

        if (!_soundEffects.TryGetValue(key, out var soundEffect))
        {
            _logger.LogError("Attempted to play unregistered sound effect with key '{Key}'", key);
            return;
        }

        soundEffect.Play(_audioManager);
    }
}
