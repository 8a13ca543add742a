/*
 * Turns a Markdig syntax tree into WinUI rich text. Each node goes to the matching registered
 * object renderer, which calls back into the Write methods here, and those methods drive a
 * RichTextWriter. Text is held in a MarkdownTextBuffer and reaches the writer only when a span
 * starts or ends, a paragraph ends or a line break is written. Start and end calls must come in
 * matched pairs, because the writer tracks its current paragraph, open spans and open lists from
 * them.
 */
using Markdig.Helpers;
using Markdig.Renderers;
using Markdig.Syntax;
using Markdig.Syntax.Inlines;
using Zendavia.Utilities.Markdown.Utility;
using System;
using Microsoft.UI.Xaml.Documents;
using Span = Microsoft.UI.Xaml.Documents.Span;
using Inline = Markdig.Syntax.Inlines.Inline;

namespace Zendavia.Utilities.Markdown.Renderers
{
    public class TextMarkdownRenderer : RendererBase
    {
        private readonly RichTextWriter _writer;
        private readonly MarkdownTextBuffer _textBuffer = new();

        bool _isDebugEnabled = false;

        int _indentLevel = 0;

        public TextMarkdownRenderer(RichTextWriter writer, bool isDebugEnabled = false)
        {
            _writer = writer;
            _isDebugEnabled = isDebugEnabled;

            ObjectRenderers.Add(new CodeBlockRenderer());
            ObjectRenderers.Add(new ListRenderer());
            ObjectRenderers.Add(new HeadingRenderer());
            ObjectRenderers.Add(new ParagraphRenderer());
            ObjectRenderers.Add(new QuoteBlockRenderer());
            ObjectRenderers.Add(new ThematicBreakRenderer());

            ObjectRenderers.Add(new AutolinkInlineRenderer());
            ObjectRenderers.Add(new CodeInlineRenderer());
            ObjectRenderers.Add(new DelimiterInlineRenderer());
            ObjectRenderers.Add(new EmphasisInlineRenderer());
            ObjectRenderers.Add(new LineBreakInlineRenderer());
            ObjectRenderers.Add(new LinkInlineRenderer());
            ObjectRenderers.Add(new LiteralInlineRenderer());
        }

        /// <summary>
        /// The result lands in the writer's RichTextBlock. The returned value is a new plain object
        /// and carries nothing.
        /// </summary>
        public override object Render(MarkdownObject markdownObject)
        {
            Write(markdownObject);
            return new();
        }

        /// <summary>
        /// Only the top-level inlines are walked, through NextSibling. Container inlines such as
        /// emphasis and links write their own children. A block with no inlines writes nothing.
        /// </summary>
        public void WriteLeafBlockInlines(LeafBlock leafBlock)
        {
            ArgumentNullException.ThrowIfNull(leafBlock);
            for (Inline? inline = leafBlock.Inline; inline is not null; inline = inline.NextSibling)
            {
                Write(inline);
            }
        }

        public void WriteLineBreak()
        {
            // Flushing first places the earlier text before the break instead of after it.
            WritePendingText();
            _writer.WriteLineBreak();
        }

        public void WriteText(ref StringSlice stringSlice)
        {
            _textBuffer.AppendText(ref stringSlice);
        }

        public void WriteText(string text)
        {
            _textBuffer.AppendText(text);
        }

        public void WriteStartParagraph(RichTextStyle? style = null)
        {
            _indentLevel++;
            _writer.WriteStartParagraph(style);
        }

        public void WriteEndParagraph()
        {
            _indentLevel--;
            // Text must be flushed before the writer ends the paragraph. After that the writer has
            // no current paragraph and, with no span open, would drop the text.
            WritePendingText();
            _writer.WriteEndParagraph();
        }

        public void WriteStartList(bool isNumberedList)
        {
            _indentLevel++;
            _writer.WriteStartList(isNumberedList);
        }

        public void WriteEndList()
        {
            _indentLevel--;
            _writer.WriteEndList();
        }

        public void WriteStartSpan(Span span)
        {
            _indentLevel++;
            // Flushing before the writer adds the span leaves the earlier text in the enclosing
            // paragraph or span, outside the new one.
            WritePendingText(onStartObject: true);
            _writer.WriteStartSpan(span);
        }

        public void WriteEndSpan()
        {
            _indentLevel--;
            // Flushing before the pop puts the span's own text inside the span rather than in its
            // parent.
            WritePendingText();
            _writer.WriteEndSpan();
        }

        public void LogMarkdownEntityType(string entityType)
        {
            if (!_isDebugEnabled) return;
        }

        private void WritePendingText(bool onStartObject = false)
        {
            if (!_textBuffer.TryFlush(onStartObject, out var text)) return;
            _writer.WriteText(text);
        }
    }
}
