/*
 * Shared base for the graph drawables: it turns the entries into a rounded value axis, lays out
 * the axis labels and maps values to vertical canvas positions. Setting Entries runs ParseEntries,
 * which picks a tick step, fixes minValue and maxValue and drops the cached drawConfig. The next
 * Draw in a subclass calls ResetForDraw, which either rebuilds the config through the subclass's
 * GetNewDrawConfig and repaints the axes, or only clears the plot area. GetDrawY needs both steps
 * to have run.
 */
using Zendavia.Controls.GraphViewNS;
using Microsoft.Maui.Graphics;

namespace Zendavia.Controls.GraphViewNS;

public abstract class BaseGraphDrawable<T> : IGraphDrawable
    where T : BaseGraphOptions
{
    /// <summary>
    /// Candidate tick multipliers, largest first, which ParseEntries applies to a power of ten.
    /// </summary>
    protected static readonly float[] baseSteps = { 10, 7.5f, 5, 4, 3, 2.5f, 2, 1.5f, 1.25f, 1 };
    protected static readonly float oneMillion = 1_000_000;
    protected static readonly float oneThousand = 1_000;

    protected readonly T options;
    protected readonly float axisTextHeight;
    protected readonly float halfAxisTextHeight;
    protected readonly float halfXAxisTextWidth;
    protected readonly float halfYAxisTextWidth;
    protected readonly float xAxisHeight;
    protected readonly float yAxisWidth;
    protected readonly float graphOriginX;
    protected readonly float graphOriginY;

    protected DrawConfig? drawConfig;
    protected IEnumerable<GraphEntry>? entries;
    protected string[] yLabels = Array.Empty<string>();
    protected float extraYOffset;
    protected float minValue;
    protected float maxValue;
    protected float valueRange;

    /// <summary>
    /// Layout sizes are derived from the options once, here; later changes to those option fields
    /// do not move the layout.
    /// </summary>
    public BaseGraphDrawable(T options)
    {
        this.options = options;

        axisTextHeight = this.options.AxisLabelSize * 1.5f;
        halfAxisTextHeight = axisTextHeight / 2;
        halfXAxisTextWidth = this.options.AxisXVisible ? this.options.AxisXLabelWidth / 2 : 0;
        halfYAxisTextWidth = this.options.AxisYVisible ? this.options.AxisYLabelWidth / 2 : 0;
        xAxisHeight = this.options.AxisXVisible ? axisTextHeight + this.options.AxisXPadding : 0;
        yAxisWidth = this.options.AxisYVisible ? this.options.AxisYLabelWidth + this.options.AxisYPadding : 0;
        graphOriginX = yAxisWidth;
        graphOriginY = halfAxisTextHeight;

        // Reserves room above the highest value, one label height for each kind of floating text
        // that is shown.
        extraYOffset = 0;

        if (this.options.FloatingLabelVisible)
            extraYOffset += axisTextHeight;

        if (this.options.FloatingValueVisible)
            extraYOffset += axisTextHeight;
    }

    public IEnumerable<GraphEntry> Entries
    {
        get => entries;
        set
        {
            // Each assignment recomputes the value axis and forces a full axis redraw on the next
            // Draw.
            entries = value;

            ParseEntries();
        }
    }

    public abstract void Draw(ICanvas canvas, RectF rect);

    protected abstract DrawConfig GetNewDrawConfig(RectF canvasRect);

    /// <summary>
    /// Dropping the cached config makes the next ResetForDraw redraw the axes.
    /// </summary>
    public void InvalidateSelf() => drawConfig = null;

    protected void ResetForDraw(ICanvas canvas, RectF canvasRect)
    {
        var drawHeight = canvasRect.Height;
        var drawWidth = canvasRect.Width;

        // A missing config, or a size change above 0.01 in either dimension, triggers a full
        // rebuild. Otherwise the axis labels painted earlier are kept and only the plot region is
        // cleared.
        if (drawConfig == null || Math.Abs(drawHeight - drawConfig.CanvasHeight) > 0.01 || Math.Abs(drawWidth - drawConfig.CanvasWidth) > 0.01)
        {
            DrawAxes(canvas, canvasRect);

            return;
        }

        canvas.FillColor = options.BackgroundColor;
        canvas.FillRectangle(graphOriginX - options.AxisXPadding / 2, 0, drawConfig.CanvasWidth, drawConfig.GraphHeight + options.AxisYPadding / 2);
    }

    protected void DrawAxes(ICanvas canvas, RectF rect)
    {
        if (entries == null)
            return;

        drawConfig = GetNewDrawConfig(rect);

        // Spacing between the Y labels, spread over the height left after the floating-text
        // reserve.
        var yInterval = (drawConfig.GraphHeight - extraYOffset) / (yLabels.Length - 1);
        var xPosition = drawConfig.StartDrawX;
        float? previousXPosition = null;
        // Each label box is drawn from here and centred vertically, so the first label's centre
        // lands on graphOriginY plus GraphHeight, the same Y that GetDrawY gives for minValue.
        var yPosition = graphOriginY + drawConfig.GraphHeight - halfAxisTextHeight;
        var yLabelPosition = 0f;
        var xLabelPosition = drawConfig.CanvasHeight - axisTextHeight;

        canvas.FillColor = options.BackgroundColor;
        canvas.FontColor = options.AxisLabelColor;
        canvas.FontSize = options.AxisLabelSize;
        canvas.Font = options.AxisLabelFont;

        canvas.FillRectangle(0, 0, drawConfig.CanvasWidth, drawConfig.CanvasHeight);

        if (options.AxisYVisible)
        {
            foreach (var yLabel in yLabels)
            {
                canvas.DrawString(yLabel, yLabelPosition, yPosition, options.AxisYLabelWidth, axisTextHeight, HorizontalAlignment.Right, VerticalAlignment.Center);

                yPosition -= yInterval;
            }
        }

        if (options.AxisXVisible)
        {
            foreach (var value in entries)
            {
                // Skips a label when it would start less than one label width after the last label
                // drawn. Example: an interval of 20 with a width of 50 draws every third label.
                if (previousXPosition.HasValue && xPosition - previousXPosition < options.AxisXLabelWidth)
                {
                    xPosition += drawConfig.DrawXInterval;
                    continue;
                }

                canvas.DrawString(value.Label, xPosition - halfXAxisTextWidth, xLabelPosition, options.AxisXLabelWidth, axisTextHeight, HorizontalAlignment.Center, VerticalAlignment.Top);

                previousXPosition = xPosition;
                xPosition += drawConfig.DrawXInterval;
            }
        }
    }

    protected void ParseEntries()
    {
        if (entries == null)
            return;

        var newMinValue = float.MaxValue;
        var newMaxValue = float.MinValue;

        foreach (var value in entries)
        {
            if (value.Value < newMinValue)
                newMinValue = value.Value;

            if (value.Value > newMaxValue)
                newMaxValue = value.Value;
        }

        // Zero is always inside the range, and an all-zero or empty list gets a range of 0 to 100.
        newMinValue = newMinValue > 0 ? 0 : newMinValue;
        newMaxValue = newMaxValue < 0 ? 0 : newMaxValue;

        if (newMinValue == 0 && newMaxValue == 0)
            newMaxValue = 100;

        var range = newMaxValue - newMinValue;
        var valueInterval = range / (options.AxisYNumTicks - 1);

        // Example: values up to 87 with 5 ticks give an interval of 21.75, a scale of 10 and an
        // nFrac of 2.175. The first step below that is 2, so frac becomes 10 times 2.5, which is
        // 25, and the ticks are 0, 25, 50, 75 and 100.
        var scale = (float)Math.Pow(10, Math.Floor(Math.Log10(valueInterval)));

        var nFrac = valueInterval / scale;
        float frac = scale;

        for (var i = 1; i < baseSteps.Length; i++)
        {
            if (nFrac > baseSteps[i])
            {
                frac *= baseSteps[i - 1];

                break;
            }
        }

        var newValues = new List<float>();
        // Starts at the tick multiple at or below the minimum, so negative minimums extend the
        // axis downward.
        var currentValue = (float)Math.Floor(newMinValue / frac) * frac;

        for (var i = 0; i < options.AxisYNumTicks; i++)
        {
            newValues.Add(currentValue);
            currentValue += frac;
        }

        // One extra tick is added when the planned ticks stop short of the maximum.
        if (newValues.Last() < newMaxValue)
            newValues.Add(currentValue);

        minValue = newValues.First();
        maxValue = newValues.Last();
        // The range is the span between the outer ticks, so values line up with the axis labels.
        valueRange = maxValue - minValue;

        drawConfig = null;

        yLabels = newValues.Select(value => GetYAxisLabel(value, options.AxisYLabelPrefix)).ToArray();
    }

    protected float GetDrawY(float value)
    {
        if (drawConfig == null)
            return 0;

        // Linear mapping: minValue lands at the bottom of the plot and maxValue lands extraYOffset
        // below its top.
        var heightValue = (drawConfig.GraphHeight - extraYOffset) * ((value - minValue) / valueRange);

        return graphOriginY + drawConfig.GraphHeight - heightValue;
    }

    protected static string GetYAxisLabel(float value, string prefix)
    {
        var label = value;
        var multiplierString = string.Empty;

        if (Math.Abs(value) >= oneMillion)
        {
            label = label / oneMillion;
            multiplierString = "m";
        }
        else if (Math.Abs(value) >= oneThousand)
        {
            label = label / oneThousand;
            multiplierString = "k";
        }

        // Example: 1500 with the prefix "$" gives "$1.5k", 2000000 gives "2m" and -2500 gives
        // "-2.5k".
        return prefix + $"{label:0.##}" + multiplierString;
    }
}
