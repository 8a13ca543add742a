/*
 * Builds rich text in a RichTextBlock from text calls and paired start and end calls. New inlines
 * go into the innermost open span, or into the current paragraph when no span is open. A paragraph
 * joins the block only when it ends. Open lists form a stack, and a paragraph started inside a
 * list is an entry taken from the innermost one.
 */
using Windows.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Documents;
using Span = Microsoft.UI.Xaml.Documents.Span;
using Microsoft.UI.Xaml.Media;

namespace Zendavia.Utilities.Markdown.Utility
{
    public class RichTextWriter
    {
        private readonly RichTextBlock _textBlock;
        private Paragraph? _currParagraph;
        /// <summary>
        /// Holds the last run written and is kept across paragraphs, so the next standalone
        /// paragraph or outermost list can append a newline to it.
        /// </summary>
        private Run? _currRun;
        private readonly Stack<Span> _spanStack = new Stack<Span>();
        private readonly Stack<RichTextList> _activeLists = new Stack<RichTextList>();

        public RichTextWriter(RichTextBlock textBlock, bool append = false)
        {
            _textBlock = textBlock;
            
            if (!append) _textBlock.Blocks.Clear();
        }

        /// <summary>
        /// This is null when no span is open and no paragraph is current, and any text, break or
        /// span written then is not added anywhere.
        /// </summary>
        private InlineCollection? CurrInlineCollection
        {

            get
            {
                if (_spanStack.TryPeek(out var currentSpan))
                {
                    return currentSpan.Inlines;
                }
                
                return _currParagraph?.Inlines;
            }
        }

        public void WriteText(string text)
        {
            var textRun = new Run();
            textRun.Text = text;
            CurrInlineCollection?.Add(textRun);

            _currRun = textRun;
        }

        public void WriteLineBreak()
        {
            CurrInlineCollection?.Add(new LineBreak());
        }

        public void WriteStartParagraph(RichTextStyle? style = null)
        {
            if (_activeLists.TryPeek(out var currentList))
            {
                _currParagraph = currentList.GetListEntryParagraph();
            }
            else
            {
                _currParagraph = new Paragraph();

                // Example: after a paragraph ending in the run "a", starting a new paragraph
                // outside any list changes that run to "a\n".
                if (_currRun != null) _currRun.Text += "\n";
            }

            if (style != null)
            {
                _currParagraph.FontSize = style.FontSize;
                _currParagraph.FontStyle = style.FontStyle;
                _currParagraph.FontWeight = style.FontWeight;
            }
        }

        public void WriteEndParagraph()
        {
            if (_currParagraph == null) return;

            _textBlock.Blocks.Add(_currParagraph);
            _currParagraph = null;
        }

        public void WriteStartList(bool isNumberedList)
        {
            if (_currRun != null && _activeLists.Count == 0) _currRun.Text += "\n";

            var nextLevel = 1;
            // Example: with no open list the new list is level 1, and a list opened inside a
            // level-1 list becomes level 2.
            if (_activeLists.TryPeek(out var currentList)) nextLevel = currentList.ListLevel + 1;

            _activeLists.Push(new RichTextList(nextLevel, isNumberedList));
        }

        public void WriteEndList()
        {
            // Each call needs a matching WriteStartList, because popping an empty stack throws
            // InvalidOperationException.
            _activeLists.Pop();
        }

        public void WriteStartSpan(Span span)
        {
            CurrInlineCollection?.Add(span);
            _spanStack.Push(span);
        }

        public void WriteEndSpan()
        {
            _spanStack.Pop();
        }
    }
}
