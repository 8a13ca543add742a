// Stands in for the WinRT media and imaging APIs the app uses to make a video thumbnail:
// Windows.Storage.StorageFile, Windows.Media.Editing (MediaClip, MediaComposition) and
// Windows.Graphics.Imaging (BitmapDecoder, BitmapEncoder, SoftwareBitmap). There is no video
// decoder here: opening a clip fails with NotSupportedException, as on a machine without the media
// codecs. Bitmaps pass their encoded bytes through unchanged.
using global::Windows.Foundation;
using global::Windows.Storage.Streams;

namespace Windows.Storage
{
	public sealed class StorageFile
	{
		private StorageFile(string path) { Path = path; }
		public string Path { get; }
		public string Name => global::System.IO.Path.GetFileName(Path);

		public static IAsyncOperation<StorageFile> GetFileFromPathAsync(string path)
			=> new TaskAsyncOperation<StorageFile>(File.Exists(path)
				? Task.FromResult(new StorageFile(path))
				: Task.FromException<StorageFile>(new FileNotFoundException("File not found.", path)));
	}
}

namespace Windows.Media.Editing
{
	using global::Windows.Storage;

	public enum VideoFramePrecision { NearestFrame = 0 }

	public sealed class MediaClip
	{
		private MediaClip() { }
		public TimeSpan OriginalDuration { get; private set; }

		public static IAsyncOperation<MediaClip> CreateFromFileAsync(StorageFile file)
			=> new TaskAsyncOperation<MediaClip>(Task.FromException<MediaClip>(new NotSupportedException($"No video decoder is available on this host for '{file.Name}'.")));
	}

	public sealed class MediaComposition
	{
		public IList<MediaClip> Clips { get; } = new List<MediaClip>();

		/// <summary>
		/// Faults whatever the time, size and precision given; the Windows method renders the video
		/// frame at that time, scaled to that size.
		/// </summary>
		public IAsyncOperation<IRandomAccessStream> GetThumbnailAsync(TimeSpan timeFromStart, int scaledWidth, int scaledHeight, VideoFramePrecision framePrecision)
			=> new TaskAsyncOperation<IRandomAccessStream>(Task.FromException<IRandomAccessStream>(new NotSupportedException("No video decoder is available on this host.")));
	}
}

namespace Windows.Graphics.Imaging
{
	public sealed class SoftwareBitmap : IDisposable
	{
		internal SoftwareBitmap(byte[] encoded) { Encoded = encoded; }
		internal byte[] Encoded { get; }
		public void Dispose() { }
	}

	public sealed class BitmapDecoder
	{
		private readonly byte[] _bytes;
		private BitmapDecoder(byte[] bytes) { _bytes = bytes; }

		public static IAsyncOperation<BitmapDecoder> CreateAsync(IRandomAccessStream stream)
		{
			using var ms = new MemoryStream();
			stream.AsStream().CopyTo(ms);
			return new TaskAsyncOperation<BitmapDecoder>(Task.FromResult(new BitmapDecoder(ms.ToArray())));
		}

		public IAsyncOperation<SoftwareBitmap> GetSoftwareBitmapAsync()
			=> new TaskAsyncOperation<SoftwareBitmap>(Task.FromResult(new SoftwareBitmap(_bytes)));
	}

	public sealed class BitmapEncoder
	{
		private readonly IRandomAccessStream _stream;
		private SoftwareBitmap _bitmap;
		private BitmapEncoder(IRandomAccessStream stream) { _stream = stream; }

		public static Guid PngEncoderId { get; } = new("27949969-876a-41d7-9447-568f6a35a4dc");

		/// <summary>
		/// Ignores encoderId, so FlushAsync writes the decoder's input bytes unchanged; the Windows
		/// encoder writes the bitmap's pixels in the format that id names.
		/// </summary>
		public static IAsyncOperation<BitmapEncoder> CreateAsync(Guid encoderId, IRandomAccessStream stream)
			=> new TaskAsyncOperation<BitmapEncoder>(Task.FromResult(new BitmapEncoder(stream)));

		public void SetSoftwareBitmap(SoftwareBitmap bitmap) => _bitmap = bitmap;

		/// <summary>Writes the bitmap's bytes to the output stream.</summary>
		public IAsyncAction FlushAsync()
		{
			if (_bitmap != null) _stream.AsStream().Write(_bitmap.Encoded);
			return new TaskAsyncAction(Task.CompletedTask);
		}
	}
}
