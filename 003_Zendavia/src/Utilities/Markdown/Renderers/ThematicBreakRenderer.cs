/*
 * Takes thematic breaks and writes nothing for them, so horizontal rules leave no mark.
 */
using Markdig.Renderers;
using Markdig.Syntax;

namespace Zendavia.Utilities.Markdown.Renderers
{
    public class ThematicBreakRenderer : TextObjectRenderer<ThematicBreakBlock>
    {
        protected override void Write(TextMarkdownRenderer renderer, ThematicBreakBlock thematicBreakBlock)
        {
        }
    }
}
