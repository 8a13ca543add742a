using Windows.Graphics;

namespace Zendavia.Windowing;

/// <summary>
/// One monitor: its work area in physical pixels and its scale (DPI over 96).
/// </summary>
public sealed record WindowMonitorGeometry(RectInt32 WorkArea, double Density, bool IsPrimary);
