/*
 * MAUI layout that also exposes a column count and a spacing value.
 */
namespace Zendavia.Layouts;

public interface IMasonryLayout : Microsoft.Maui.ILayout
{

    int Columns { get; }

    double Spacing { get; }

}
