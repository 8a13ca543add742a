/*
 * Wraps the children of an emphasis in a Bold, Italic or Underline span chosen from its delimiter.
 * When the delimiter maps to none of these, the children are written without a span.
 */
using System.Diagnostics.CodeAnalysis;
using Markdig.Renderers;
using Markdig.Syntax.Inlines;
using Microsoft.UI.Xaml.Documents;
using Span = Microsoft.UI.Xaml.Documents.Span;

namespace Zendavia.Utilities.Markdown.Renderers
{
    public class EmphasisInlineRenderer : TextObjectRenderer<EmphasisInline>
    {
        protected override void Write(TextMarkdownRenderer renderer, EmphasisInline emphasis)
        {
            renderer.LogMarkdownEntityType("EMPHASIS INLINE");

            var hasSpan = false;
            if (TryGetSpan(emphasis, out var span))
            {
                hasSpan = true;
                renderer.WriteStartSpan(span);
            }

            renderer.WriteChildren(emphasis);

            // Ending only a span that was actually started keeps the writer's span stack paired.
            if (hasSpan) renderer.WriteEndSpan();
        }

        private static bool TryGetSpan(EmphasisInline emphasis, [NotNullWhen(true)] out Span? span)
        {
            span = emphasis.DelimiterChar switch
            {
                '*' or '_' => emphasis.DelimiterCount == 2 ? new Bold() : new Italic(),
                '+' => new Underline(),
                _ => null
            };

            return span != null;
        }
    }
}
