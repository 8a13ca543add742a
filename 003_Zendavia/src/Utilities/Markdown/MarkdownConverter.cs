/*
 * Converts a Markdown string into whatever the renderer returns, through a Markdig pipeline with
 * raw HTML disabled. The text is parsed into a document that a TextMarkdownRenderer bound to the
 * caller's writer then renders.
 */
using Zendavia.Utilities.Markdown.Renderers;
using Zendavia.Utilities.Markdown.Utility;
using Markdig;

namespace Zendavia.Utilities.Markdown;

public static class MarkdownConverter
{
    public static object ToRichTextBlock(string markdown, RichTextWriter writer)
    {
        var pipeline = new MarkdownPipelineBuilder().DisableHtml()
            .Build();

        var renderer = new TextMarkdownRenderer(writer, false);
        pipeline.Setup(renderer);

        var doc = global::Markdig.Markdown.Parse(markdown, pipeline);

        return renderer.Render(doc);
    }
}
