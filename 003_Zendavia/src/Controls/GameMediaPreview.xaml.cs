/*
 * Loads the preview's XAML, then registers three named elements with RegisterParts.
 */
namespace Zendavia.Controls;

public partial class GameMediaPreview
{
    public GameMediaPreview()
    {
        InitializeComponent();
        // Must follow InitializeComponent, which assigns these named elements.
        RegisterParts(MediaView, BackgroundImage, MuteButton);
    }
}
