/*
 * Loads a sound file from the application base directory into one in-memory audio buffer. Each
 * Play call starts a new source voice on that buffer, so plays can overlap. Voices that have
 * finished are disposed at the start of the next Play.
 */
using Zendavia.Services.Audio.Interfaces;

using Vortice.Multimedia;
using Vortice.XAudio2;

namespace Zendavia.Services.Audio
{
    public class SoundEffect
    {
        private readonly AudioBuffer _buffer;
        private readonly WaveFormat _format;
        private readonly List<IXAudio2SourceVoice> _activeVoices = new();

        public SoundEffect(string rawResourceFileName, WaveFormatExtensible? format = null!)
        {
            var filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, rawResourceFileName);
            // A missing or unreadable file throws here; SoundEffectService.Register catches the
            // exception.
            var bytes = File.ReadAllBytes(filePath);
            using var buffer = new MemoryStream(bytes);
            using var sound = new SoundStream(buffer);
            // An explicit format wins over the one parsed from the stream; if neither is
            // available, construction fails.
            _format = format ?? sound.Format ?? throw new InvalidOperationException("Unable to determine sound effect format");

            _buffer = new AudioBuffer(sound.ToDataStream(), BufferFlags.EndOfStream)
            {
                AudioBytes = (uint)sound.Length,
                Flags = BufferFlags.EndOfStream,
            };
        }

        public void Play(IAudioManager audioManager)
        {
            // Audio may be unavailable; without a source voice the call is silently skipped.
            // Voices whose buffer has finished playing are released before a new one starts.
            _activeVoices.RemoveAll(voice =>
            {
                if (voice.State.BuffersQueued > 0)
                    return false;
                voice.Dispose();
                return true;
            });

            var sourceVoice = audioManager.Audio?.CreateSourceVoice(_format);
            if (sourceVoice is null)
                return;

            // Every voice is given the same buffer, so the buffer has to outlive all of them.
            sourceVoice.SubmitSourceBuffer(_buffer);
            sourceVoice.Start();
            _activeVoices.Add(sourceVoice);
        }
    }
}
