using Markdig.Renderers;
using Markdig.Syntax;

namespace Zendavia.Utilities.Markdown.Renderers
{
    public partial class ListRenderer : TextObjectRenderer<ListBlock>
    {
        /// <summary>
        /// Opens one list level; each item's paragraphs become entries of it and a nested list
        /// opens the next level.
        /// </summary>
        protected override void Write(TextMarkdownRenderer renderer, ListBlock listBlock)
        {
            renderer.LogMarkdownEntityType("LIST BLOCK");

            renderer.WriteStartList(listBlock.IsOrdered);
            foreach (var item in listBlock)
            {
                renderer.WriteChildren((ContainerBlock)item);
            }
            renderer.WriteEndList();
        }
    }
}
