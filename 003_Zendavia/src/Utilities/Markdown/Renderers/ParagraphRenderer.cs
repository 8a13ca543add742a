/*
 * Renders a paragraph as one rich-text paragraph of its inlines. While a list is open, the writer
 * turns it into an entry of that list.
 */
using Markdig.Renderers;
using Markdig.Syntax;

namespace Zendavia.Utilities.Markdown.Renderers
{
    public class ParagraphRenderer : TextObjectRenderer<ParagraphBlock>
    {
        protected override void Write(TextMarkdownRenderer renderer, ParagraphBlock paragraphBlock)
        {
            renderer.LogMarkdownEntityType("PARAGRAPH BLOCK");
            
            renderer.WriteStartParagraph();
            renderer.WriteLeafBlockInlines(paragraphBlock);
            renderer.WriteEndParagraph();
        }
    }
}
