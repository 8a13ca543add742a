/*
 * Presents a kollection set by building one DetailedKollectionViewModel per kollection, in the
 * set's order, all sharing the same dependencies and services. It also exposes the set's own text,
 * banner and colours. Disposing the set disposes each child, which in turn disposes its game view
 * models.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Zendavia.InternalMessages.ViewModelMessages;
using Zendavia.Models.Kollections;
using Zendavia.Mvvm;
using Zendavia.Services.StateManagement;
using Zendavia.Shells.Kollection;
using Zendavia.StateManagement;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Graphics;

namespace Zendavia.ViewModels.Kollections;

public partial class DetailedKollectionSetViewModel : ZendaviaViewModel, INavigationOwner
{
    private readonly KollectionSet _set;
    public ObservableCollection<DetailedKollectionViewModel> Kollections { get; }

    /// <summary>
    /// First kollection of the set; indexing throws ArgumentOutOfRangeException when the set has
    /// none.
    /// </summary>
    public DetailedKollectionViewModel Kollection => Kollections[0];

    public DetailedKollectionSetViewModel(
        ViewModelDeps deps,
        KollectionSet set,
        IShellManagementService shellManagementService,
        IMediaPlaybackService mediaPlaybackService
    )
        : base(deps)
    {
        _set = set;
        Kollections = new(
            set.Kollections.Select(k => new DetailedKollectionViewModel(
                deps,
                k,
                shellManagementService,
                mediaPlaybackService
            ))
        );
    }

    // ── Set-level pass-throughs ───────────────────────────────────────────
    public string Name => _set.Name;
    public string Description => _set.Description;
    public string BannerUrl => _set.BannerUrl;
    public bool HasBanner => _set.HasBanner;

    /// <summary>
    /// The cast to uint keeps the alpha byte in the top eight bits for Color.FromUint. For example,
    /// 0xFF336699 is opaque and 0x00336699 is fully transparent.
    /// </summary>
    public Color BackgroundColorDisplay => Color.FromUint((uint)_set.BackgroundColorArgb);
    public Color BannerColorDisplay => Color.FromUint((uint)_set.BannerColorArgb);

    // ── Dispose ───────────────────────────────────────────────────────────
    protected override void Dispose(bool disposing)
    {
        if (disposing)
            foreach (var kvm in Kollections)
                kvm.Dispose();
        base.Dispose(disposing);
    }
}
