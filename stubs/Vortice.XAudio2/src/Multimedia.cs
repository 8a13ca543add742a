// Stand-in for Vortice.Multimedia's WaveFormat, WaveFormatExtensible and SoundStream (the package is not served here).
using System.Text;

namespace Vortice.Multimedia;

/// <summary>The layout of PCM samples: rate, bits per sample and channels (nothing here plays them, so none is kept).</summary>
public class WaveFormat
{
	public WaveFormat(int sampleRate, int bitsPerSample, int channels)
	{
	}
}

/// <summary>A wave format that can also name its channel mask.</summary>
public class WaveFormatExtensible : WaveFormat
{
	public WaveFormatExtensible(int sampleRate, int bitsPerSample, int channels) : base(sampleRate, bitsPerSample, channels)
	{
	}
}

/// <summary>
/// The sample data of a RIFF/WAVE stream: reads the "fmt " chunk into <see cref="Format"/> and
/// exposes the "data" chunk.
/// </summary>
public class SoundStream : Stream
{
	readonly MemoryStream _data;

	public SoundStream(Stream stream)
	{
		using var reader = new BinaryReader(stream, Encoding.ASCII, leaveOpen: true);
		if (ReadTag(reader) != "RIFF")
			throw new InvalidDataException("Not a RIFF stream.");
		reader.ReadInt32();
		if (ReadTag(reader) != "WAVE")
			throw new InvalidDataException("Not a WAVE stream.");

		byte[]? data = null;
		while (data is null && stream.Position + 8 <= stream.Length)
		{
			var tag = ReadTag(reader);
			var size = reader.ReadInt32();
			var next = stream.Position + size + (size & 1);
			if (tag == "fmt ")
			{
				reader.ReadInt16(); // format tag
				int channels = reader.ReadInt16();
				var sampleRate = reader.ReadInt32();
				reader.ReadInt32(); // average bytes per second
				reader.ReadInt16(); // block align
				int bitsPerSample = reader.ReadInt16();
				Format = new WaveFormat(sampleRate, bitsPerSample, channels);
			}
			else if (tag == "data")
			{
				data = reader.ReadBytes(size);
			}
			stream.Position = Math.Min(next, stream.Length);
		}

		_data = new MemoryStream(data ?? throw new InvalidDataException("The WAVE stream has no data chunk."), writable: false);
	}

	/// <summary>The format read from the stream, or null when it had no "fmt " chunk.</summary>
	public WaveFormat? Format { get; }

	/// <summary>A copy of the sample data.</summary>
	public DataStream ToDataStream() => new(_data.ToArray());

	static string ReadTag(BinaryReader reader) => Encoding.ASCII.GetString(reader.ReadBytes(4));

	public override bool CanRead => true;
	public override bool CanSeek => true;
	public override bool CanWrite => false;
	public override long Length => _data.Length;
	public override long Position { get => _data.Position; set => _data.Position = value; }
	public override void Flush() { }
	public override int Read(byte[] buffer, int offset, int count) => _data.Read(buffer, offset, count);
	public override long Seek(long offset, SeekOrigin origin) => _data.Seek(offset, origin);
	public override void SetLength(long value) => throw new NotSupportedException();
	public override void Write(byte[] buffer, int offset, int count) => throw new NotSupportedException();

	protected override void Dispose(bool disposing)
	{
		if (disposing)
			_data.Dispose();
		base.Dispose(disposing);
	}
}

/// <summary>A block of bytes handed to the audio engine.</summary>
public sealed class DataStream(byte[] data)
{
	public byte[] Data { get; } = data;
	public long Length => Data.Length;
}
