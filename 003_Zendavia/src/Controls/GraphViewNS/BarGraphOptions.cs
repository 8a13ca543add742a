/*
 * Bar-specific settings added to the shared axis options; only the first colour in each colour
 * array is drawn.
 */
using Zendavia.Controls.GraphViewNS;
using Microsoft.Maui.Graphics;

namespace Zendavia.Controls.GraphViewNS;

public class BarGraphOptions : BaseGraphOptions
{
    public Color[]? BarAreaFill;

    public float BarWidthPercent = .75f; // % of available space for bars
    public float BarMinWidth = 4;
    public float BarMaxWidth = 50;

    public float BarBorderSize = 2;
    public Color[] BarBorderColor = [Color.FromRgba("#bedc31")];
}
