/*
 * Holds the editable media list for a popup, and the list always begins with one upload-tile entry
 * followed by any initial media. The image and video commands each pick a file and append an
 * entry. For videos, a PNG thumbnail is also written to a cache folder, or the thumbnail is null
 * if any step fails. Delete removes any entry except the upload tile. Cancel closes the popup with
 * null, and Save closes it with a new collection that leaves out the upload tile.
 */
using Zendavia.Models;
using Zendavia.Resources.Strings;
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Storage;
using Microsoft.Maui.Media;

namespace Zendavia.Controls.Popups;

public partial class EditMediaPopupViewModel : ObservableObject
{
    private readonly IPopupCloser _popupCloser;

    public ObservableCollection<GameMedium> Media { get; } = [];

    public EditMediaPopupViewModel(IEnumerable<GameMedium>? initialMedia, IPopupCloser popupCloser)
    {
        _popupCloser = popupCloser;

        // The tile is added before the initial media, so it stays at index 0.
        Media.Add(
            new GameMedium
            {
                IsUploadTile = true,
            }
        );

        if (initialMedia is not null)
            foreach (var medium in initialMedia)
                Media.Add(medium);
    }

    public string Title => Strings.Common_Popup_EditMedia;

    [RelayCommand]
    private async Task AddImage()
    {
        var file = await FilePicker.PickAsync(
            new PickOptions
            {
                PickerTitle = Strings.Common_Actions_PickImage,
                FileTypes = FilePickerFileType.Images,
            }
        );

        // A cancelled pick returns null, and then nothing is added.
        if (file is null)
            return;

        Media.Add(
            new GameMedium
            {
                Medium = file.FullPath,
                MediumType = "Image",
            }
        );
    }

    [RelayCommand]
    private async Task AddVideo()
    {
        var videoResult = await FilePicker.PickAsync(
            new PickOptions
            {
                PickerTitle = Strings.Common_Popup_PickVideo,
                FileTypes = FilePickerFileType.Videos,
            }
        );

        if (videoResult is null)
            return;

        var thumbnail = await CreateVideoThumbnailAsync(videoResult.FullPath);

        Media.Add(
            new GameMedium
            {
                Medium = videoResult.FullPath,
                VideoThumbnail = thumbnail,
                MediumType = "Video",
            }
        );
    }

    private static async Task<string?> CreateVideoThumbnailAsync(string videoPath)
    {
        try
        {
            var videoFile = await Windows.Storage.StorageFile.GetFileFromPathAsync(videoPath);
            var clip = await Windows.Media.Editing.MediaClip.CreateFromFileAsync(videoFile);

            var composition = new Windows.Media.Editing.MediaComposition();
            composition.Clips.Add(clip);

            // The frame is taken at one second, or halfway through shorter clips: a 1.5-second
            // clip has 15,000,000 ticks, half is 7,500,000, which is below TicksPerSecond
            // (10,000,000), so the frame comes from 0.75 seconds.
            var thumbnailPosition = TimeSpan.FromTicks(Math.Min(TimeSpan.TicksPerSecond, clip.OriginalDuration.Ticks / 2));

            // Requests a frame 320 pixels wide, snapped to the nearest real frame at that
            // position.
            var imageStream = await composition.GetThumbnailAsync(thumbnailPosition, 320, 0, Windows.Media.Editing.VideoFramePrecision.NearestFrame);

            // Ties disposal of the thumbnail stream to the end of the method.
            using var _ = imageStream;
            using var inMemoryStream = new Windows.Storage.Streams.InMemoryRandomAccessStream();

            var decoder = await Windows.Graphics.Imaging.BitmapDecoder.CreateAsync(imageStream);
            using var softwareBitmap = await decoder.GetSoftwareBitmapAsync();

            // Re-encodes the decoded frame as PNG in memory so its bytes can then be copied to a
            // file.
            var encoder = await Windows.Graphics.Imaging.BitmapEncoder.CreateAsync(Windows.Graphics.Imaging.BitmapEncoder.PngEncoderId, inMemoryStream);
            encoder.SetSoftwareBitmap(softwareBitmap);
            await encoder.FlushAsync();

            var cacheDirectory = Path.Combine(FileSystem.CacheDirectory, "VideoThumbnails");
            Directory.CreateDirectory(cacheDirectory);

            // A new GUID name for each thumbnail keeps thumbnails from overwriting each other.
            var outputPath = Path.Combine(cacheDirectory, $"{Guid.NewGuid():N}.png");

            // Rewinds after encoding so the reader starts at the first byte.
            inMemoryStream.Seek(0);

            using var dataReader = new Windows.Storage.Streams.DataReader(inMemoryStream);

            // The checked casts throw when the size is out of range, and the catch turns that into
            // a null thumbnail.
            await dataReader.LoadAsync(checked((uint)inMemoryStream.Size));

            var bytes = new byte[checked((int)inMemoryStream.Size)];

            dataReader.ReadBytes(bytes);

            await File.WriteAllBytesAsync(outputPath, bytes);

            return outputPath;
        }
        catch
        {
            // Any failure yields null, so the video is still added, just without a thumbnail.
            return null;
        }
    }

    [RelayCommand]
    private void DeleteMedia(GameMedium? medium)
    {
        // Ignores null and the upload tile, so the tile can never be removed.
        if (medium is null || medium.IsUploadTile)
            return;

        Media.Remove(medium);
    }

    [RelayCommand]
    private Task Cancel() => _popupCloser.CloseAsync(null);

    /// <summary>
    /// Saving hands back a separate collection rather than the live bound list.
    /// </summary>
    [RelayCommand]
    private Task Save() =>
        _popupCloser.CloseAsync(
            new ObservableCollection<GameMedium>(Media.Where(x => !x.IsUploadTile))
        );
}
