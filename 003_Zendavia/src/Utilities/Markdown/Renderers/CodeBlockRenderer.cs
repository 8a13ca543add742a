/*
 * Takes code blocks and writes nothing for them, so their content never reaches the rich text.
 */
using Markdig.Renderers;
using Markdig.Syntax;

namespace Zendavia.Utilities.Markdown.Renderers
{
    public class CodeBlockRenderer : TextObjectRenderer<CodeBlock>
    {
        protected override void Write(TextMarkdownRenderer renderer, CodeBlock codeBlock)
        {
        }
    }
}
