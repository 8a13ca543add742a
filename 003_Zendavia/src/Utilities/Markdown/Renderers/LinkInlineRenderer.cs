/*
 * Renders a link as a Hyperlink around its child inlines. The URL comes from GetDynamicUrl when
 * that is set and from Url otherwise.
 */
using Markdig.Renderers;
using Markdig.Syntax.Inlines;
using Microsoft.UI.Xaml.Documents;

namespace Zendavia.Utilities.Markdown.Renderers
{
    public class LinkInlineRenderer : TextObjectRenderer<LinkInline>
    {
        protected override void Write(TextMarkdownRenderer renderer, LinkInline link)
        {
            renderer.LogMarkdownEntityType("LINK INLINE");

            var hasSpan = false;

            var url = link.GetDynamicUrl?.Invoke() ?? link.Url;
            // A relative or malformed URL fails this check, and the children are then written as
            // plain text with no hyperlink.
            if (Uri.TryCreate(url, UriKind.Absolute, out var uri))
            {
                var hyperlink = new Hyperlink { NavigateUri = uri };
                renderer.WriteStartSpan(hyperlink);
                hasSpan = true;
            }

            renderer.WriteChildren(link);
            if (hasSpan) renderer.WriteEndSpan();
        }
    }
}
