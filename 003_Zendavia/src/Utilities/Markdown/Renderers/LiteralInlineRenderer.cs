/*
 * Buffers the text of a literal inline for the renderer, returning early on an empty slice so
 * nothing is appended.
 */
using Markdig.Renderers;
using Markdig.Syntax.Inlines;

namespace Zendavia.Utilities.Markdown.Renderers
{
    public class LiteralInlineRenderer : TextObjectRenderer<LiteralInline>
    {
        protected override void Write(TextMarkdownRenderer renderer, LiteralInline literal)
        {
            renderer.LogMarkdownEntityType("LITERAL INLINE");

            if (literal.Content.IsEmpty) return;

            renderer.WriteText(ref literal.Content);
        }
    }
}
