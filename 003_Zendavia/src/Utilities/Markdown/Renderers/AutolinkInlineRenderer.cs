using Markdig.Renderers;
using Markdig.Syntax.Inlines;
using Microsoft.UI.Xaml.Documents;

namespace Zendavia.Utilities.Markdown.Renderers
{
    /// <summary>
    /// Turns a bare autolink into a hyperlink whose visible text is the raw address.
    /// </summary>
    public class AutolinkInlineRenderer : TextObjectRenderer<AutolinkInline>
    {
        protected override void Write(TextMarkdownRenderer renderer, AutolinkInline autolink)
        {
            renderer.LogMarkdownEntityType("AUTOLINK INLINE");

            var link = autolink.Url;
            // Email autolinks need the mailto scheme to form an absolute URI; the shown text stays
            // without it.
            var url = autolink.IsEmail ? $"mailto:{autolink.Url}" : autolink.Url;
            // The Uri constructor throws if the address does not parse as an absolute URI.
            var hyperlink = new Hyperlink { NavigateUri = new Uri(url) };

            renderer.WriteStartSpan(hyperlink);
            renderer.WriteText(link);
            renderer.WriteEndSpan();
        }
    }
}
