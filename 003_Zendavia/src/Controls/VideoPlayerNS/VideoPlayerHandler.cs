/*
 * Connects the cross-platform VideoPlayer control to its native MauiVideoPlayer view. The handler
 * builds the native view from the VirtualView. Property changes reach it through PropertyMapper as
 * Update calls, and named commands reach it through CommandMapper as Play, Pause or Stop.
 * Disconnecting disposes the native view.
 */
using Zendavia.Handlers;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Handlers;

namespace Zendavia.Controls.VideoPlayerNS;

public class VideoPlayerHandler : ViewHandler<VideoPlayer, MauiVideoPlayer>
{
    public VideoPlayerHandler()
      : base(PropertyMapper, CommandMapper)
    {
    }

    protected override MauiVideoPlayer CreatePlatformView()
    {
        // The native view is built around the VirtualView, which is why the mapping methods below
        // pass it no values.
        return new MauiVideoPlayer(VirtualView);
    }

    protected override void ConnectHandler(MauiVideoPlayer platformView)
    {
        base.ConnectHandler(platformView);
    }

    protected override void DisconnectHandler(MauiVideoPlayer platformView)
    {
        // Releases the native view before the base class detaches it from the handler.
        platformView.Dispose();
        base.DisconnectHandler(platformView);
    }

    // Mapping Methods

    public static void MapActivityIndicatorColor(VideoPlayerHandler handler, VideoPlayer control)
    {
        // PlatformView is null until the handler is connected, so the null-conditional call skips
        // the update until then.
        handler.PlatformView?.UpdateActivityIndicatorColor();
    }

    public static void MapEnableControls(VideoPlayerHandler handler, VideoPlayer control)
    {
        handler.PlatformView?.UpdateEnableControls();
    }

    public static void MapIsMuted(VideoPlayerHandler handler, VideoPlayer control)
    {
        handler.PlatformView?.UpdateIsMuted();
    }

    public static void MapLoop(VideoPlayerHandler handler, VideoPlayer control)
    {
        handler.PlatformView?.UpdateLoop();
    }

    public static void MapSource(VideoPlayerHandler handler, VideoPlayer control)
    {
        handler.PlatformView?.UpdateSource();
    }

    public static void MapPlayRequested(VideoPlayerHandler handler, VideoPlayer control, object? args)
    {
        handler?.PlatformView.Play();
    }

    public static void MapPauseRequested(VideoPlayerHandler handler, VideoPlayer control, object? args)
    {
        handler?.PlatformView.Pause();
    }

    public static void MapStopRequested(VideoPlayerHandler handler, VideoPlayer control, object? args)
    {
        handler?.PlatformView.Stop();
    }



    /// <summary>
    /// Chained to ViewMapper so standard view properties keep their base mappings; each key is a
    /// VideoPlayer property name, and a change to that property calls the paired method.
    /// </summary>
    public static readonly IPropertyMapper<VideoPlayer, VideoPlayerHandler> PropertyMapper = new PropertyMapper<VideoPlayer, VideoPlayerHandler>(ViewMapper)
    {
        [nameof(VideoPlayer.ActivityIndicatorColor)] = MapActivityIndicatorColor,
        [nameof(VideoPlayer.EnableControls)] = MapEnableControls,
        [nameof(VideoPlayer.IsMuted)] = MapIsMuted,
        [nameof(VideoPlayer.Loop)] = MapLoop,
        [nameof(VideoPlayer.Source)] = MapSource,
    };

    /// <summary>
    /// Chained to ViewCommandMapper; each entry runs when the handler is invoked with that command
    /// name, and the args are not used.
    /// </summary>
    public static readonly CommandMapper<VideoPlayer, VideoPlayerHandler> CommandMapper = new(ViewCommandMapper)
    {
        [nameof(VideoPlayer.PlayRequested)] = MapPlayRequested,
        [nameof(VideoPlayer.PauseRequested)] = MapPauseRequested,
        [nameof(VideoPlayer.StopRequested)] = MapStopRequested
    };
}
