/*
 * Content view for a window title bar, built entirely from its paired XAML markup.
 */
namespace Zendavia.Controls;

public partial class WindowTitleBar : ContentView {
    public WindowTitleBar() => InitializeComponent();
}
