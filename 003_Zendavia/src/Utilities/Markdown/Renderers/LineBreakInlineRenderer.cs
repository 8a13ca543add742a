/*
 * Turns a hard break into a LineBreak and a soft break into a single space, so lines wrapped in
 * the source join into one line.
 */
using Markdig.Renderers;
using Markdig.Syntax.Inlines;

namespace Zendavia.Utilities.Markdown.Renderers
{
    public class LineBreakInlineRenderer : TextObjectRenderer<LineBreakInline>
    {
        protected override void Write(TextMarkdownRenderer renderer, LineBreakInline obj)
        {
            renderer.LogMarkdownEntityType("LINE BREAK INLINE");
            if (obj.IsHard) renderer.WriteLineBreak();
            else renderer.WriteText(" ");
        }
    }
}
