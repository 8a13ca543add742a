/*
 * Builds app controls and services from the host's container to check their WinUI-level behavior.
 * One test checks that a paginated scroll view's handler loads more on a mouse wheel event. The
 * other checks that the cached URI image service fetches a source only once. CountedImage is both
 * a URI and a stream image source and counts each stream fetch.
 */
using Microsoft.Maui.Platform;
using Microsoft.UI.Input;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media.Imaging;
using Zendavia.Controls.PaginatedScrollView;
using Zendavia.Services;

namespace Zendavia.Tests.App;

/// <summary>The app's WinUI handlers and image service, as MauiProgram registers them.</summary>
[Collection(AppCollection.Name)]
public class PlatformViewTests(BootedApp app) : IClassFixture<BootedApp>
{
    [Fact]
    public void A_wheel_turn_on_a_list_that_fits_its_view_loads_the_next_page()
    {
        var loads = 0;
        var scroller = app.Host.Dispatcher.Run(() =>
        {
            var list = new PaginatedScrollView { LoadMoreCommand = new Command(() => loads++) };
            return (ScrollViewer)list.ToHandler(new MauiContext(app.Host.Services)).PlatformView!;
        });

        // The list is empty and so fits its view, leaving nothing to scroll; the wheel event
        // itself must run LoadMoreCommand, which counts one load.
        scroller.RaisePointerWheelChanged(new(new(1, PointerDeviceType.Mouse), new(default, null!)));

        Assert.Equal(1, loads);
    }

    [Fact]
    public async Task An_image_is_downloaded_once_then_read_from_the_cache()
    {
        var service = (CachedUriImageSourceService)app.Host.Services.GetRequiredService<IImageSourceServiceProvider>()
            .GetImageSourceService(typeof(UriImageSource))!;
        // A fresh GUID in the address keeps a cache entry from an earlier run from answering the
        // first call.
        var image = new CountedImage(new($"https://images.zendavia.test/{Guid.NewGuid():N}.png"));

        var downloaded = await service.GetImageSourceAsync(image);
        var cached = await service.GetImageSourceAsync(image);

        // One stream fetch across two calls shows the second came from the cache, and equal bytes
        // show it returned the same content.
        Assert.Equal(1, image.Downloads);
        Assert.Equal(((BitmapImage)downloaded!.Value!).Bytes, ((BitmapImage)cached!.Value!).Bytes);
    }

    private sealed class CountedImage(Uri uri) : IUriImageSource, IStreamImageSource
    {
        public int Downloads { get; private set; }
        public Uri Uri => uri;
        public TimeSpan CacheValidity => TimeSpan.FromDays(1);
        public bool CachingEnabled => true;
        public bool IsEmpty => false;

        public Task<Stream> GetStreamAsync(CancellationToken cancellationToken = default)
        {
            // Each stream fetch counts as one download.
            Downloads++;
            return Task.FromResult<Stream>(new MemoryStream([0x89, 0x50, 0x4E, 0x47]));
        }
    }
}
