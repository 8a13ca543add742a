using Microsoft.Maui.Platform;
using Microsoft.UI.Xaml.Controls;
using Windows.Media.Playback;
using Zendavia.Controls.VideoPlayerNS;
using VideoPlayer = Zendavia.Controls.VideoPlayer;

namespace Zendavia.Tests.App;

/// <summary>The game media's video player, through the handler MauiProgram registers for it.</summary>
[Collection(AppCollection.Name)]
public class VideoPlayerTests(BootedApp app) : IClassFixture<BootedApp>
{
    [Fact]
    public void A_video_plays_its_source_muted_on_the_media_player_element_and_a_pause_holds_it()
    {
        var host = app.Host;
        var (video, player) = host.Dispatcher.Run(() =>
        {
            var video = new VideoPlayer { IsMuted = true, Source = "https://media.zendavia.test/trailer.mp4" };
            var view = (MauiVideoPlayer)video.ToHandler(new MauiContext(host.Services)).PlatformView!;
            return (video, view.Children.OfType<MediaPlayerElement>().Single().MediaPlayer);
        });

        host.Dispatcher.Run(() => { video.Play(); return 0; });
        Assert.Equal(MediaPlaybackState.Playing, player.PlaybackSession.PlaybackState);
        Assert.True(player.IsMuted);
        Assert.Equal("https://media.zendavia.test/trailer.mp4", player.Source.Uri.OriginalString);

        host.Dispatcher.Run(() => { video.Pause(); return 0; });
        Assert.Equal(MediaPlaybackState.Paused, player.PlaybackSession.PlaybackState);
    }
}
