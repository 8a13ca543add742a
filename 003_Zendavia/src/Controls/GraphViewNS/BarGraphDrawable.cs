/*
 * Draws a bar chart on top of the axes that the base drawable prepares. Each entry becomes one bar
 * centred in an equal slot, running from the zero line to its value, optionally topped by its
 * value and label text. GetNewDrawConfig sizes the slots and caches barWidth and halfBarWidth for
 * Draw to read. So Draw relies on ResetForDraw having rebuilt the config whenever the canvas size
 * or the entries changed.
 */
using Zendavia.Controls.GraphViewNS;
using Microsoft.Maui.Graphics;

namespace Zendavia.Controls.GraphViewNS;

public class BarGraphDrawable : BaseGraphDrawable<BarGraphOptions>
{
    /// <summary>
    /// Set only by GetNewDrawConfig, so it stays zero until the first config is built.
    /// </summary>
    private float barWidth;
    private float halfBarWidth;

    public BarGraphDrawable(BarGraphOptions? options = null)
        : base(options ?? new BarGraphOptions())
    {
    }

    public override void Draw(ICanvas canvas, RectF rect)
    {
        if (entries == null || entries.Count() == 0)
            return;

        ResetForDraw(canvas, rect);

        if (drawConfig == null)
            return;

        var xPosition = drawConfig.StartDrawX;
        var drawY0 = GetDrawY(0);

        // Draw baseline at 0 if range spans negative and positive
        if (minValue < 0 && maxValue > 0)
        {
            canvas.StrokeColor = options.AxisLabelColor;
            canvas.DrawLine(graphOriginX, drawY0, graphOriginX + drawConfig.GraphWidth, drawY0);
        }

        foreach (var (value, index) in entries.Select((value, index) => (value, index)))
        {
            var drawYValue = GetDrawY(value.Value);

            // Draw fill rectangle from zero to value
            if (options.BarAreaFill != null)
            {
                // Only the first colour of the fill array is used, for every bar; the border
                // colour below works the same way.
                canvas.FillColor = options.BarAreaFill[0];
                canvas.FillRectangle(xPosition - halfBarWidth, drawYValue, barWidth, drawY0 - drawYValue);
            }

            canvas.StrokeColor = options.BarBorderColor[0];
            canvas.StrokeSize = options.BarBorderSize;
            // Strokes the left, top and right edges only; the bottom edge sits on the zero line
            // and is not stroked.
            canvas.DrawLine(xPosition - halfBarWidth, drawY0, xPosition - halfBarWidth, drawYValue);
            canvas.DrawLine(xPosition - halfBarWidth, drawYValue, xPosition + halfBarWidth, drawYValue);
            canvas.DrawLine(xPosition + halfBarWidth, drawYValue, xPosition + halfBarWidth, drawY0);

            // Text stacks upward from the bar's value end: the value label first, then a 10-unit
            // gap, then the entry label above it.
            var drawFloatingY = drawYValue;

            canvas.FontColor = options.AxisLabelColor;
            canvas.FontSize = options.AxisLabelSize;
            canvas.Font = options.AxisLabelFont;

            if (options.FloatingValueVisible)
            {
                var influencedFloatingValueLabel = GetYAxisLabel(value.Value, options.AxisYLabelPrefix);
                var influencedFloatingValueSize = canvas.GetStringSize(influencedFloatingValueLabel, options.AxisLabelFont, options.AxisLabelSize);

                drawFloatingY -= influencedFloatingValueSize.Height;

                canvas.DrawString(influencedFloatingValueLabel, xPosition, drawFloatingY, HorizontalAlignment.Center);

                drawFloatingY -= 10;
            }

            if (options.FloatingLabelVisible)
            {
                var influencedFloatingLabelSize = canvas.GetStringSize(value.Label, options.AxisLabelFont, options.AxisLabelSize);

                drawFloatingY -= influencedFloatingLabelSize.Height;

                canvas.DrawString(value.Label, xPosition, drawFloatingY, HorizontalAlignment.Center);
            }

            xPosition += drawConfig.DrawXInterval;
        }
    }

    protected override DrawConfig GetNewDrawConfig(RectF canvasRect)
    {
        var drawHeight = canvasRect.Height;
        var drawWidth = canvasRect.Width;

        var graphHeight = drawHeight - graphOriginY - xAxisHeight;
        var graphWidth = drawWidth - graphOriginX - halfYAxisTextWidth;

        // Each entry gets an equal slot. Example: a graphWidth of 400 with 10 entries gives 40 per
        // slot, a 30-wide bar at 0.75 and 10 of gap.
        var drawSpace = graphWidth / (entries?.Count() ?? 1);
        var influenceWidth = drawSpace * options.BarWidthPercent;
        var influenceSpace = drawSpace - influenceWidth;

        // With 100 entries in 400, each slot is 4 and the bar would be 3, so it is raised to 4
        // with 0 gap. With 2 entries the 150-wide bar is cut to 50, leaving 150 of gap.
        if (influenceWidth < options.BarMinWidth)
        {
            influenceWidth = options.BarMinWidth;
            influenceSpace = drawSpace - influenceWidth;
            influenceSpace = influenceSpace < 0 ? 0 : influenceSpace;
        }
        else if (influenceWidth > options.BarMaxWidth)
        {
            influenceWidth = options.BarMaxWidth;
            influenceSpace = drawSpace - influenceWidth;
        }

        // After a minimum clamp the slot can grow beyond graphWidth divided by the count, so the
        // row of bars may run past the plot's right edge.
        drawSpace = influenceWidth + influenceSpace;

        // Centres the first bar in the first slot.
        var startDrawX = graphOriginX + drawSpace / 2;

        barWidth = influenceWidth;
        halfBarWidth = influenceWidth / 2;

        return new DrawConfig(drawHeight, drawWidth, graphHeight, graphWidth, startDrawX, drawSpace);
    }
}
