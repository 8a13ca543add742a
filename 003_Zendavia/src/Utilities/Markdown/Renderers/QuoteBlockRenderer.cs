/*
 * Takes block quotes and writes nothing for them, not even their child paragraphs, so quoted
 * content is left out.
 */
using Markdig.Renderers;
using Markdig.Syntax;

namespace Zendavia.Utilities.Markdown.Renderers
{
    public class QuoteBlockRenderer : TextObjectRenderer<QuoteBlock>
    {
        protected override void Write(TextMarkdownRenderer renderer, QuoteBlock quoteBlock)
        {
        }
    }
}
