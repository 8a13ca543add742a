/*
 * Writes the content of inline code as plain buffered text, without backticks or any distinct
 * styling.
 */
using Markdig.Renderers;
using Markdig.Syntax.Inlines;

namespace Zendavia.Utilities.Markdown.Renderers
{
    public class CodeInlineRenderer : TextObjectRenderer<CodeInline>
    {
        protected override void Write(TextMarkdownRenderer renderer, CodeInline code)
        {
            renderer.WriteText(code.Content);
        }
    }
}
