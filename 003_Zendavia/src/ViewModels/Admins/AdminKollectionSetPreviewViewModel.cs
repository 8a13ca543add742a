/*
 * Shows an admin a preview of one kollection set. Setting ActiveId through navigation starts a
 * background fetch. The result is wrapped in a DetailedKollectionSetViewModel and swapped into
 * KollectionSet on the main thread. ViewConfigs holds the carousel layouts, looked up by key.
 */
using System;
using System.Collections.Generic;
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Controls;
using Zendavia.Mvvm;
using Zendavia.Services.Admins;
using Zendavia.Services.StateManagement;
using Zendavia.ViewModels.Abstractions;
using Zendavia.ViewModels.Kollections;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;

namespace Zendavia.ViewModels.Admins;

[QueryProperty(nameof(ActiveId), nameof(ActiveId))]
public partial class AdminKollectionSetPreviewViewModel : NavigationEnabledViewModelBase
{
    private readonly IAdminKollectionSetService _service;
    private readonly IMediaPlaybackService _mediaPlaybackService;

    [ObservableProperty]
    private long activeId;

    [ObservableProperty]
    private DetailedKollectionSetViewModel kollectionSet;

    public Dictionary<long, SlidingCarouselViewConfig> ViewConfigs { get; set; }

    public AdminKollectionSetPreviewViewModel(ViewModelDeps deps,
                                              IAdminKollectionSetService service,
                                              IShellManagementService shellManagementService,
                                              IMediaPlaybackService mediaPlaybackService)
        : base(deps, shellManagementService)
    {
        _service = service;
        _mediaPlaybackService = mediaPlaybackService;

        // Two layouts, keyed 0 and 1. They differ in card template, item size and visible count,
        // and only the first sets item spacing. Both build their cards with preview enabled.
        ViewConfigs = new Dictionary<long, SlidingCarouselViewConfig>
        {
            [0] = new()
            {
                ItemTemplate = new DataTemplate(() => new BaseKollectionCard() { IsPreviewEnabled = true }),
                LeftHeaderTemplate = new BaseKollectionTitleRow(),
                ItemHeight = 135,
                ItemWidth = 240,
                VisibleCount = 5,
                ItemSpacing = 6,
            },
            [1] = new()
            {
                ItemTemplate = new DataTemplate(() => new SpecialKollectionCard() { IsPreviewEnabled = true }),
                LeftHeaderTemplate = new BaseKollectionTitleRow(),
                ItemHeight = 199,
                ItemWidth = 300,
                VisibleCount = 4,
            }
        };
    }

    private async Task FetchEvent()
    {
        var kollection = await _service.GetKollectionSetPreview(ActiveId);

        // When no set comes back, KollectionSet becomes null rather than keeping the previous one.
        var vm = kollection is not null
                ? new DetailedKollectionSetViewModel(Deps, kollection, ShellManagementService, _mediaPlaybackService)
                : null;

        await MainThread.InvokeOnMainThreadAsync(() =>
        {
            // The new view model is assigned first and the old one is disposed afterwards, so the
            // property is switched before the old object is torn down.
            var prev = KollectionSet;

            KollectionSet = vm;

            prev?.Dispose();
        });
    }

    partial void OnActiveIdChanged(long value)
    {
        // Zero and negative ids are ignored, so the default value held before navigation supplies
        // an id does not trigger a fetch.
        if (value <= 0) return;

        // Not awaited; each id change starts its own fetch, and whichever finishes last decides
        // what is shown.
        _ = FetchEvent();
    }
}
