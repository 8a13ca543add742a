/*
 * Renders a Markdig autolink as a Hyperlink whose visible text is the address exactly as it was
 * written.
 */
using Markdig.Renderers;
using Markdig.Syntax.Inlines;
using Microsoft.UI.Xaml.Documents;

namespace Zendavia.Utilities.Markdown.Renderers
{
    public class AutolinkInlineRenderer : TextObjectRenderer<AutolinkInline>
    {
        protected override void Write(TextMarkdownRenderer renderer, AutolinkInline autolink)
        {
            renderer.LogMarkdownEntityType("AUTOLINK INLINE");

            var link = autolink.Url;
            var url = autolink.IsEmail ? $"mailto:{autolink.Url}" : autolink.Url;
            // An address that does not parse as an absolute URI is shown as plain text.
            if (!Uri.TryCreate(url, UriKind.Absolute, out var uri))
            {
                renderer.WriteText(link);
                return;
            }
            var hyperlink = new Hyperlink { NavigateUri = uri };

            // Starting the span flushes any earlier text outside it. The address then stays
            // buffered until WriteEndSpan writes it inside the link.
            renderer.WriteStartSpan(hyperlink);
            renderer.WriteText(link);
            renderer.WriteEndSpan();
        }
    }
}
