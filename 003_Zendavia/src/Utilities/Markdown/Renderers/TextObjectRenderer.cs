/*
 * Binds an object renderer to TextMarkdownRenderer, so each Write receives that renderer directly.
 */
using Markdig.Renderers;
using Markdig.Syntax;

namespace Zendavia.Utilities.Markdown.Renderers
{
    public abstract class TextObjectRenderer<TObject> : MarkdownObjectRenderer<TextMarkdownRenderer, TObject>
        where TObject : MarkdownObject;
}
