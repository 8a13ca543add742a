// Stand-in for Vortice.XAudio2 (the package is not served here). XAudio2 is the Windows sound engine;
// the headless host has no sound device, so this engine accepts voices and buffers and plays nothing.
using Vortice.Multimedia;

namespace Vortice.XAudio2;

[Flags]
public enum BufferFlags : uint
{
	None = 0,
	EndOfStream = 0x40,
}

/// <summary>Sample data queued on a source voice.</summary>
public class AudioBuffer
{
	public AudioBuffer(DataStream stream, BufferFlags flags = BufferFlags.None)
	{
		Flags = flags;
		AudioBytes = (uint)stream.Length;
	}

	public uint AudioBytes { get; set; }
	public BufferFlags Flags { get; set; }
}

public static class XAudio2
{
	/// <summary>Creates the audio engine.</summary>
	public static IXAudio2 XAudio2Create() => new IXAudio2();
}

/// <summary>The audio engine: makes the mastering voice and source voices.</summary>
public class IXAudio2 : IDisposable
{
	public IXAudio2MasteringVoice CreateMasteringVoice() => new();

	public IXAudio2SourceVoice CreateSourceVoice(WaveFormat format) => new();

	public void Dispose()
	{
	}
}

/// <summary>The output voice; with no sound device its volume has nothing to apply to.</summary>
public class IXAudio2MasteringVoice : IDisposable
{
	public void SetVolume(float volume) { }

	public void Dispose()
	{
	}
}

/// <summary>A voice that plays queued buffers in one format; with no sound device a buffer is dropped as it is submitted.</summary>
public class IXAudio2SourceVoice : IDisposable
{
	/// <summary>The voice's queue and cursor; a dropped buffer is neither queued nor played.</summary>
	public VoiceState State => new();

	public void SubmitSourceBuffer(AudioBuffer buffer) { }

	public void Start() { }

	public void Dispose()
	{
	}
}

/// <summary>What a source voice holds: the buffer in play, the buffers queued and the samples played since its start.</summary>
public struct VoiceState
{
	public IntPtr CurrentBufferContext;
	public uint BuffersQueued;
	public ulong SamplesPlayed;
}
