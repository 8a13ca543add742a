/*
 * Creates an XAudio2 engine and its mastering voice on construction. If either step throws, it
 * logs a warning, sets AudioAvailable to false and leaves both handles null, so callers must check
 * AudioAvailable first.
 */
using Zendavia.Services.Audio.Interfaces;
using Microsoft.Extensions.Logging;
using Vortice.XAudio2;
using static Vortice.XAudio2.XAudio2;

namespace Zendavia.Services.Audio;

public class AudioManager : IAudioManager
{
    private readonly IXAudio2 _audio;
    private readonly IXAudio2MasteringVoice _masterVoice;
    private readonly ILogger<AudioManager> _logger;

    public bool AudioAvailable { get; private set; }

    public AudioManager(ILogger<AudioManager> logger)
    {
        _logger = logger;
        try
        {
            _audio = XAudio2Create();
            _masterVoice = _audio.CreateMasteringVoice();
            AudioAvailable = true;
        }
        catch (Exception ex)
        {
            AudioAvailable = false;
            _logger.LogWarning("Audio init failed: {Message}", ex.Message);
            _audio = null;
            _masterVoice = null;
        }
    }

    /// <summary>
    /// Both properties return null after a failed initialization.
    /// </summary>
    public IXAudio2 Audio => _audio;
    public IXAudio2MasteringVoice MasterVoice => _masterVoice;
}
