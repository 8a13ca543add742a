/*
 * Takes delimiter inlines and writes nothing for them, so they add no text to the output.
 */
using Markdig.Renderers;
using Markdig.Syntax.Inlines;

namespace Zendavia.Utilities.Markdown.Renderers
{
    public class DelimiterInlineRenderer : TextObjectRenderer<DelimiterInline>
    {
        protected override void Write(TextMarkdownRenderer renderer, DelimiterInline delimiter)
        {
        }
    }
}
