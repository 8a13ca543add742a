/*
 * Styles a line graph through public, mutable fields with defaults: line and point visibility,
 * sizes and colours, plus an optional fill for the area under the line. It extends
 * BaseGraphOptions.
 */
using Microsoft.Maui.Graphics;

namespace Zendavia.Controls.GraphViewNS
{
    public class LineGraphOptions : BaseGraphOptions
    {
        public Paint? GraphAreaFill;
        public bool LineVisible = true;
        public float LineSize = 2f;
        public Color LineColor = Color.FromRgba("#bedc31");
        public bool PointsVisible = true;
        public float PointSize = 8f;
        public float PointBorderSize = 2f;
        public Color PointFillColor = Color.FromRgba("#bedc31");
        public Color PointBorderColor = Colors.White;
    }
}
