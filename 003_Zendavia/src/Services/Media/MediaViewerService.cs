using Zendavia.Models;
using Zendavia.ShellViewModels;
using Zendavia.Windowing;
using LormeDor.Core.Services;
using System.Collections.ObjectModel;

namespace Zendavia.Services.Media;

/// <summary>
/// Hosts the fullscreen game media viewer inside the main window's gamer shell. The shell view model is resolved from the
/// main window's registry entry; the viewer is skipped when that is not a gamer shell.
/// </summary>
public sealed class MediaViewerService : IMediaViewerService
{
    private readonly IWindowRegistry<ZendaviaWindow> _windowRegistry;
    private readonly IMainThreadDispatcher _dispatcher;
    private readonly ILogger<MediaViewerService> _logger;

    public MediaViewerService(IWindowRegistry<ZendaviaWindow> windowRegistry, IMainThreadDispatcher dispatcher,
        ILogger<MediaViewerService> logger)
    {
        _windowRegistry = windowRegistry;
        _dispatcher = dispatcher;
        _logger = logger;
    }

    public async Task ShowAsync(IEnumerable<GameMedium> media, GameMedium selected)
    {
        // The viewer sets view-model state bound to the UI, so it must run on the main thread;
        // there it runs inline.
        if (_dispatcher.IsMainThread)
        {
            Show(media, selected);
            return;
        }

        await _dispatcher.InvokeOnMainThreadAsync(() => Show(media, selected));
    }

    private void Show(IEnumerable<GameMedium> media, GameMedium selected)
    {
        // The viewer always targets the main window, whatever window made the call, and is skipped
        // unless its shell view model is a gamer shell.
        if (_windowRegistry.Main?.ShellViewModel is not GamerShellViewModel viewModel)
        {
            _logger.LogWarning("Media viewer target did not resolve to a gamer shell; skipping.");
            return;
        }

        // The media are copied into a new collection, so later changes to the caller's sequence do
        // not reach the viewer.
        viewModel.MediaCollection = new ObservableCollection<GameMedium>(media);
        // The collection is filled before the selection is set.
        viewModel.SelectMedia(selected);
    }
}
