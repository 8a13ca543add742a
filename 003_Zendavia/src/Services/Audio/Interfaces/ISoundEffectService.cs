/*
 * Registers sound effects by key from a raw resource file, with an optional wave format, and plays
 * them by key under mute and volume settings.
 */
using Vortice.Multimedia;

namespace Zendavia.Services.Audio.Interfaces;

public interface ISoundEffectCollection
{
    bool Register(string key, string rawResourceFileName, WaveFormatExtensible format = null);
}

public interface ISoundEffectService : ISoundEffectCollection
{
    
    void Play(string key);

    bool IsMuted { get; set; }

    double Volume { get; set; }


}
