/*
 * Takes HTML entity inlines and writes nothing for them, so an entity such as &amp; adds no text.
 */
using Markdig.Renderers;
using Markdig.Syntax.Inlines;

namespace Zendavia.Utilities.Markdown.Renderers
{
    public class EntityInlineRenderer : TextObjectRenderer<HtmlEntityInline>
    {
        protected override void Write(TextMarkdownRenderer renderer, HtmlEntityInline html)
        {
        }
    }
}
