namespace Zendavia.Controls.GraphViewNS
{
public class GraphEntry
{
    /// <summary>
    /// Both parameters are optional, so a bare entry has value zero and an empty label.
    /// </summary>
    public GraphEntry(float value = 0f, string label = "")
    {
        Value = value;
        Label = label;
    }

    /*
     * The numeric value of the datapoint on the graph
     */
    public float Value { get; set; }

    /*
     * the text label of the datapoint on the graph
     */
    public string Label { get; set; }
}
}
