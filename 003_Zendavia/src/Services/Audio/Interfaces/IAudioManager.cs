using Vortice.XAudio2;

namespace Zendavia.Services.Audio.Interfaces;

public interface IAudioManager
{
    /// <summary>
    /// The XAudio2. Can be useful for advanced audio operations.
    /// </summary>
    IXAudio2 Audio { get; }

    /// <summary>
    /// The master voice.
    /// </summary>
    IXAudio2MasteringVoice MasterVoice { get; }
}
