/*
 * Checks the window registry and the geometry resolver. Registered handles are kept by identifier,
 * with a current window. The resolver turns a saved snapshot, or none, into bounds on the given
 * monitors.
 */
using Windows.Graphics;
using Zendavia.Windowing;

namespace Zendavia.Tests.Services;

public class WindowingTests
{
    /// <summary>
    /// A handle needs only an identifier for the registry.
    /// </summary>
    private sealed record Handle(long Identifier) : IWindowHandle;

    [Fact]
    public void Registry_falls_back_to_the_main_window_and_ignores_unregistered_windows()
    {
        var registry = new WindowRegistry<Handle>();
        var main = new Handle(-1);
        var friends = new Handle(-2);
        registry.Register(main);
        registry.Register(friends);

        registry.SetCurrent(friends);
        // Setting an unregistered handle as current is ignored, so friends stays current.
        registry.SetCurrent(new Handle(-9));
        Assert.Same(friends, registry.Current);

        // Unregistering the current window returns true and moves Current back to main. The id
        // can't be found afterwards.
        Assert.True(registry.Unregister(-2));
        Assert.Same(main, registry.Current);
        Assert.False(registry.TryGet(-2, out _));
    }

    [Fact]
    public void Geometry_keeps_a_snapshot_that_fits_and_centres_the_initial_size_otherwise()
    {
        // One monitor of 2000 by 1000 at scale 2.
        var monitors = new[] { new WindowMonitorGeometry(new RectInt32(0, 0, 2000, 1000), 2, true) };
        var saved = new WindowSnapshot
        {
            X = 100, Y = 50, Width = 400, Height = 300,
            PhysicalX = 150, PhysicalY = 75, PhysicalWidth = 600, PhysicalHeight = 450,
            SourceDensity = 1.5, IsMaximized = true,
        };

        // The expected bounds are the logical snapshot doubled by the monitor's scale. 100, 50,
        // 400, 300 becomes 200, 100, 800, 600, which fits inside 2000 by 1000, so it is kept along
        // with the maximized flag.
        var restored = WindowGeometryResolver.Resolve(saved, monitors, 640, 480);
        Assert.Equal(new RectInt32(200, 100, 800, 600), restored.Bounds);
        Assert.True(restored.IsMaximized);

        var fresh = WindowGeometryResolver.Resolve(null, monitors, 640, 480);
        // With no snapshot, 640 by 480 doubles to 1280 by 960. It is centred at (2000−1280)/2 =
        // 360 and (1000−960)/2 = 20.
        Assert.Equal(new RectInt32(360, 20, 1280, 960), fresh.Bounds);
    }
}
