using Zendavia.Controls;
using Zendavia.Pages.Abstractions;
using Zendavia.Shells;
using Zendavia.Shells.Abstractions;
using Zendavia.ViewModels.Gamers;
using Zendavia.Windowing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml.Input;
using Windows.System;
using WinRT.Interop;

namespace Zendavia.Pages.Gamers;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ProfilePinPage : PageBase
{
    private readonly ProfilePinViewModel _viewModel;
	private Action? _detachKeyDownListener;

    public ProfilePinPage(ProfilePinViewModel viewModel) : base(viewModel)
	{
		InitializeComponent();
        BindingContext = viewModel;
        _viewModel = viewModel;

		// Adjust header/PIN layout spacing once the first layout pass has resolved ActualHeight
		Loaded += (_, _) => UpdateHeaderSpacing();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

		// Correct PIN layout and back button offsets based on actual nav header height
		UpdateHeaderSpacing();

        // Ensure the window has keyboard focus so PreviewKeyDown fires for numpad input
        Focus();

		// Attach to the platform window's root element to intercept numpad keystrokes.
		// PreviewKeyDown captures keys even when native controls (e.g. TextBox) have focus.
        var mauiWindow = ((Element?)Window)?.Handler?.PlatformView as Microsoft.Maui.MauiWinUIWindow;
		var rootElement = (mauiWindow as Microsoft.UI.Xaml.Window)?.Content;
		if (rootElement is not null) {
			rootElement.PreviewKeyDown += OnPlatformKeyDown;
			// The closure captures this rootElement, so the detach unsubscribes from the same
			// element the handler was added to, even if the window content changes later.
			_detachKeyDownListener = () => rootElement.PreviewKeyDown -= OnPlatformKeyDown;
		}
    }

    protected override void OnDisappearing() {
        base.OnDisappearing();
        // Detaching on disappear stops keystrokes from reaching the view model while another page
        // is showing. It also keeps a later OnAppearing from adding a second handler, which would
        // apply each key twice.
        _detachKeyDownListener?.Invoke();
        _detachKeyDownListener = null;
    }

    private void OnPlatformKeyDown(object sender, KeyRoutedEventArgs e) {
        // Top-row and numpad digits map to the same id, and Delete acts like Backspace. An
        // unmapped key gives null.
        var keyId = e.Key switch {
            VirtualKey.Number0 or VirtualKey.NumberPad0 => "0",
            VirtualKey.Number1 or VirtualKey.NumberPad1 => "1",
            VirtualKey.Number2 or VirtualKey.NumberPad2 => "2",
            VirtualKey.Number3 or VirtualKey.NumberPad3 => "3",
            VirtualKey.Number4 or VirtualKey.NumberPad4 => "4",
            VirtualKey.Number5 or VirtualKey.NumberPad5 => "5",
            VirtualKey.Number6 or VirtualKey.NumberPad6 => "6",
            VirtualKey.Number7 or VirtualKey.NumberPad7 => "7",
            VirtualKey.Number8 or VirtualKey.NumberPad8 => "8",
            VirtualKey.Number9 or VirtualKey.NumberPad9 => "9",
            VirtualKey.Back or VirtualKey.Delete => "Back",
            VirtualKey.Enter => "Enter",
            _ => null
        };

        if (keyId is not null) {
            _viewModel.HandleKeyInput(keyId);
            // Only mapped keys are marked handled, so they are not routed on to a focused native
            // control. Any other key passes through untouched.
            e.Handled = true;
        }
    }

    private void UpdateHeaderSpacing() {
        // Without a ZendaviaWindow that has a shell, both margins keep their XAML values.
        if (Window is not ZendaviaWindow { Shell: { } shell }) return;
        // GamerAppShell has the visible nav header; other shells should retain their default placement
        var usesGamerHeader = shell is GamerAppShell;
        // Only the Gamer shell pushes the PIN layout down by ShellNavHeight so it sits below the
        // visible header.
        PinLayout.Margin = new Thickness(0, usesGamerHeader ? ShellNavHeight : 0, 0, 0);
        // Keep the baseline down-nudge only for non-Gamer shells
        BackButton.Margin = new Thickness(18, usesGamerHeader ? 0 : 15, 0, 0);
    }
}
