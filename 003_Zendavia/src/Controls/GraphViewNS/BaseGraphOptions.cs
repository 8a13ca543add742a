/*
 * A plain set of fields for the colours, fonts, sizes and visibility flags that the graph
 * drawables read, plus write-only shortcuts that set the X and Y variants of a setting together.
 */
using Zendavia.Controls.GraphViewNS;
using Microsoft.Maui.Graphics;
using Font = Microsoft.Maui.Graphics.Font;

namespace Zendavia.Controls.GraphViewNS;

public abstract class BaseGraphOptions
{ 
    /// <summary>
    /// In the drawable, each visible floating line reserves one label height above the plot.
    /// </summary>
    public bool FloatingLabelVisible;
    public bool FloatingValueVisible;

    public Font AxisLabelFont = new Font("Monty");
    public float AxisLabelSize = 16;
    public Color AxisLabelColor = Color.FromRgba("#9ea0a5");

    public bool AxisXVisible = true;
    public float AxisXPadding = 20;
    public float AxisXLabelWidth = 50;

    public bool AxisYVisible = true;
    public float AxisYPadding = 20;
    public float AxisYLabelWidth = 50;
    public string AxisYLabelPrefix = string.Empty;
    /// <summary>
    /// The planned Y tick count. ParseEntries divides by this minus one and may add one more tick.
    /// </summary>
    public int AxisYNumTicks = 5;

    public Color BackgroundColor = Color.FromRgba("#222222");

    public bool AxesVisible
    {
        set
        {
            AxisXVisible = value;
            AxisYVisible = value;
        }
    }

    public float AxesPadding
    {
        set
        {
            AxisXPadding = value;
            AxisYPadding = value;
        }
    }

    public float AxesLabelWidth
    {
        set 
        {
            AxisXLabelWidth = value;
            AxisYLabelWidth = value;
        }
    }
}
