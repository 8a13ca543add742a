/*
 * Draws a line chart: points are spread evenly from the left edge of the plot to its right edge,
 * optionally joined by a line, filled down to the zero line and marked with circles. It reuses the
 * base drawable's axis setup and value mapping and supplies only the X spacing and the drawing
 * order.
 */
using Zendavia.Controls.GraphViewNS;
using Microsoft.Maui.Graphics;

namespace Zendavia.Controls.GraphViewNS;

public class LineGraphDrawable : BaseGraphDrawable<LineGraphOptions>
{
    /// <summary>
    /// Precomputed so each marker circle is centred on its data point.
    /// </summary>
    private readonly float halfPointSize;

    public LineGraphDrawable(LineGraphOptions? options = null)
        : base(options ?? new LineGraphOptions())
    {
        halfPointSize = this.options.PointSize / 2;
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
        var pointList = new List<PointF>();
        var fillRect = new RectF(graphOriginX, graphOriginY, drawConfig.GraphWidth, drawConfig.GraphHeight);
        var linePath = new PathF();
        var shadedPath = new PathF();

        linePath.MoveTo(xPosition, GetDrawY(entries.First().Value));
        // The shaded path starts on the zero line below the first point. After the points it
        // returns to the zero line at the right edge, so the fill covers the area between the line
        // and zero.
        shadedPath.MoveTo(xPosition, drawY0);

        foreach (var value in entries)
        {
            var newPoint = new PointF(xPosition, GetDrawY(value.Value));

            pointList.Add(newPoint);
            linePath.LineTo(newPoint);
            shadedPath.LineTo(newPoint);

            xPosition += drawConfig.DrawXInterval;
        }

        shadedPath.LineTo(graphOriginX + drawConfig.GraphWidth, drawY0);
        shadedPath.Close();
        canvas.StrokeSize = options.LineSize;

        // Drawing in this order keeps the fill under the baseline, the line and the point markers.
        if (options.GraphAreaFill != null)
        {
            canvas.SetFillPaint(options.GraphAreaFill, fillRect);
            canvas.FillPath(shadedPath);
        }

        // Draw baseline at 0 if range spans negative and positive
        if (minValue < 0 && maxValue > 0)
        {
            canvas.StrokeColor = options.AxisLabelColor;
            canvas.DrawLine(graphOriginX, drawY0, graphOriginX + drawConfig.GraphWidth, drawY0);
        }

        if (options.LineVisible)
        {
            canvas.StrokeColor = options.LineColor;
            canvas.DrawPath(linePath);
        }

        if (options.PointsVisible)
        {
            canvas.StrokeSize = options.PointBorderSize;
            canvas.StrokeColor = options.PointBorderColor;
            canvas.FillColor = options.PointFillColor;

            foreach (var point in pointList)
            {
                var pointX = point.X - halfPointSize;
                var pointY = point.Y - halfPointSize;

                // Filled first and outlined second, so the border stays visible.
                canvas.FillEllipse(pointX, pointY, options.PointSize, options.PointSize);
                canvas.DrawEllipse(pointX, pointY, options.PointSize, options.PointSize);
            }
        }
    }

    protected override DrawConfig GetNewDrawConfig(RectF canvasRect)
    {
        var drawHeight = canvasRect.Height;
        var drawWidth = canvasRect.Width;

        var graphHeight = drawHeight - graphOriginY - xAxisHeight;
        var graphWidth = drawWidth - graphOriginX - halfYAxisTextWidth;

        // Using count minus one gaps puts the first point on graphOriginX and the last on the
        // right edge; 5 entries over 400 are placed 100 apart.
        var newInterval = graphWidth / ((entries?.Count() ?? 2) - 1);

        return new DrawConfig(drawHeight, drawWidth, graphHeight, graphWidth, graphOriginX, newInterval);
    }
}
