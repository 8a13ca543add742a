/*
 * Code-behind for a XAML-compiled content view; its constructor only loads the declared markup.
 */
using Zendavia.Models;
using Zendavia.ViewModels.Gamers;

namespace Zendavia.Templates.ContentViews;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class DetailsModCard : ContentView
{
    public DetailsModCard()
    {
        InitializeComponent();
    }
}
