/*
 * Carries font style, size and weight for rich text, with size 12 and normal weight when unset.
 */
using Microsoft.UI.Text;
using FontWeights = Microsoft.UI.Text.FontWeights;


namespace Zendavia.Utilities.Markdown.Utility;

public class RichTextStyle
{
    public Windows.UI.Text.FontStyle FontStyle { get; init; }

    public double FontSize { get; init; } = 12;

    public Windows.UI.Text.FontWeight FontWeight { get; init; } = FontWeights.Normal;
}
