/*
 * Drawable contract that adds a nullable entry sequence and a self-invalidation method.
 */
using Microsoft.Maui.Graphics;

namespace Zendavia.Controls.GraphViewNS;

public interface IGraphDrawable : IDrawable
{
    IEnumerable<GraphEntry>? Entries { get; set; }

    void InvalidateSelf();
}
