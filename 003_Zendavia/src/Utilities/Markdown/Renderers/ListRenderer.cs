using Markdig.Renderers;
using Markdig.Syntax;

namespace Zendavia.Utilities.Markdown.Renderers
{
    public partial class ListRenderer : TextObjectRenderer<ListBlock>
    {
    }
}
