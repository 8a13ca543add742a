/*
 * Renders a heading as an ordinary paragraph of its inlines. No style is passed, so the heading
 * level does not change the font size or weight.
 */
using Markdig.Renderers;
using Markdig.Syntax;
using Zendavia.Utilities.Markdown.Utility;

namespace Zendavia.Utilities.Markdown.Renderers
{
    public class HeadingRenderer : TextObjectRenderer<HeadingBlock>
    {
        protected override void Write(TextMarkdownRenderer renderer, HeadingBlock headingBlock)
        {
            renderer.LogMarkdownEntityType("HEADING BLOCK");

            renderer.WriteStartParagraph();

            renderer.WriteLeafBlockInlines(headingBlock);
            renderer.WriteEndParagraph();
        }
    }
}
