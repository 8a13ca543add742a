using CommunityToolkit.Maui.MediaElement.Converters;
using Zendavia.Controls.Layout;
using Zendavia.Models;
using Zendavia.ViewModels.Gamers;
using Microsoft.Maui.Controls.Platform;
using System.ComponentModel;

namespace Zendavia.Pages.Gamers;

public partial class GameDetailsPage : CoreContentPage
{
    [DefaultValue(false)]
    public bool IsPopup { get; set; }

    public GameDetailsPage(GameDetailsViewModel viewModel) : base(viewModel)
    {
        InitializeComponent();

        BindingContext = viewModel;

        FocusContainer.PropertyChanged += FocusContainer_PropertyChanged;
    }

    private void FocusContainer_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == Grid.HeightProperty.PropertyName)
        {
            GamesScrollView.HeightRequest = FocusContainer.Height;
        }
    }

    private void GameDetailsPage_Loaded(object sender, EventArgs e)
    {

    }

    bool MouseWheelHookRegistered;

    private void RunHooks()
    {
        if (!MouseWheelHookRegistered)
        {
            Message.MouseWheelUp += Message_MouseWheelUp;
            Message.MouseWheelDown += Message_MouseWheelDown;

            MouseWheelHookRegistered = true;
        }
    }

    private void KillHooks()
    {
        if (MouseWheelHookRegistered)
        {
            Message.MouseWheelUp -= Message_MouseWheelUp;
            Message.MouseWheelDown -= Message_MouseWheelDown;

            MouseWheelHookRegistered = false;
        }
    }

    /// <summary>One wheel notch scrolls the page by this many units.</summary>
    private const double MouseWheelStep = 120;

    private void Message_MouseWheelUp(object? sender, EventArgs e) =>
        GamesScrollView.ScrollToAsync(0, Math.Max(0, GamesScrollView.ScrollY - MouseWheelStep), true);

    private void Message_MouseWheelDown(object? sender, EventArgs e) =>
        GamesScrollView.ScrollToAsync(0, GamesScrollView.ScrollY + MouseWheelStep, true);

    protected override void OnAppearing()
    {
        base.OnAppearing();

#if WINDOWS
        RunHooks();
#endif
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();

#if WINDOWS
        KillHooks();
#endif
    }
}
