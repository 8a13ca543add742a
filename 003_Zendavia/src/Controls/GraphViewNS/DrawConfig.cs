/*
 * Holds a graph's drawing measurements: canvas size, graph size, the starting x position and an x
 * interval. All six values are set once in the constructor and are read-only afterwards.
 */
namespace Zendavia.Controls.GraphViewNS
{
public class DrawConfig
{
    public readonly float CanvasHeight;
    public readonly float CanvasWidth;
    public readonly float GraphHeight;
    public readonly float GraphWidth;
    public readonly float StartDrawX;
    public readonly float DrawXInterval;

    public DrawConfig(float canvasHeight, 
                      float canvasWidth, 
                      float graphHeight, 
                      float graphWidth, 
                      float startDrawX, 
                      float drawXInterval)
    {
        CanvasHeight = canvasHeight;
        CanvasWidth  = canvasWidth;
        GraphHeight  = graphHeight;
        GraphWidth   = graphWidth;
        StartDrawX   = startDrawX;
        DrawXInterval = drawXInterval;
    }
}
}
