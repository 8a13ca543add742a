// Stands in for the WinRT Windows.Storage.Streams stream interfaces and the
// System.IO.WindowsRuntimeStreamExtensions bridges (AsRandomAccessStream, AsStreamForRead) of the
// Windows SDK projection: a random-access stream here wraps a .NET Stream.
namespace Windows.Storage.Streams
{
	public interface IInputStream : IDisposable { }
	public interface IOutputStream : IDisposable { }

	public interface IRandomAccessStream : IInputStream, IOutputStream { }

	/// <summary>A random-access stream over a .NET stream.</summary>
	public class StreamRandomAccessStream : IRandomAccessStream
	{
		public StreamRandomAccessStream(Stream stream) { Stream = stream; }
		public Stream Stream { get; }
		public ulong Size { get => (ulong)Stream.Length; set => Stream.SetLength((long)value); }
		public void Seek(ulong position) => Stream.Position = (long)position;
		public void Dispose() => Stream.Dispose();
	}

	/// <summary>A random-access stream in memory.</summary>
	public sealed class InMemoryRandomAccessStream : StreamRandomAccessStream
	{
		public InMemoryRandomAccessStream() : base(new MemoryStream()) { }
	}

	/// <summary>Reads bytes from an input stream: LoadAsync buffers them, ReadBytes hands them out.</summary>
	public sealed class DataReader : IDisposable
	{
		private readonly Stream _stream;
		private readonly Queue<byte> _buffer = new();

		public DataReader(IInputStream inputStream) { _stream = ((StreamRandomAccessStream)inputStream).Stream; }

		public global::Windows.Foundation.IAsyncOperation<uint> LoadAsync(uint count)
		{
			var bytes = new byte[count];
			var read = _stream.Read(bytes, 0, (int)count);
			for (var i = 0; i < read; i++) _buffer.Enqueue(bytes[i]);
			return new global::Windows.Foundation.TaskAsyncOperation<uint>(Task.FromResult((uint)read));
		}

		public void ReadBytes(byte[] value)
		{
			if (value.Length > _buffer.Count) throw new InvalidOperationException("The buffer holds fewer bytes than requested.");
			for (var i = 0; i < value.Length; i++) value[i] = _buffer.Dequeue();
		}

		public void Dispose() => _buffer.Clear();
	}
}

namespace System.IO
{
	using global::Windows.Storage.Streams;

	public static class WindowsRuntimeStreamExtensions
	{
		public static IRandomAccessStream AsRandomAccessStream(this Stream stream) => new StreamRandomAccessStream(stream);
		public static Stream AsStreamForRead(this IInputStream windowsRuntimeStream) => ((StreamRandomAccessStream)windowsRuntimeStream).Stream;
		public static Stream AsStream(this IRandomAccessStream windowsRuntimeStream) => ((StreamRandomAccessStream)windowsRuntimeStream).Stream;
	}
}
