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
		Stream = stream;
		Flags = flags;
		AudioBytes = (uint)stream.Length;
	}

	public DataStream Stream { get; }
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

	public IXAudio2SourceVoice CreateSourceVoice(WaveFormat format) => new(format);

	public void Dispose()
	{
	}
}

/// <summary>The output voice; its volume applies to everything played.</summary>
public class IXAudio2MasteringVoice : IDisposable
{
	public float Volume { get; private set; } = 1f;

	public void SetVolume(float volume) => Volume = volume;

	public void Dispose()
	{
	}
}

/// <summary>A voice that plays queued buffers in one format.</summary>
public class IXAudio2SourceVoice(WaveFormat format) : IDisposable
{
	readonly Queue<AudioBuffer> _queue = new();

	public WaveFormat Format { get; } = format;
	public bool IsStarted { get; private set; }
	public int BuffersQueued => _queue.Count;

	public void SubmitSourceBuffer(AudioBuffer buffer) => _queue.Enqueue(buffer);

	/// <summary>Starts playing; with no sound device the queued buffers are consumed at once.</summary>
	public void Start()
	{
		IsStarted = true;
		_queue.Clear();
	}

	public void Dispose()
	{
		IsStarted = false;
		_queue.Clear();
	}
}
