/*
 * Hides and later restores the Windows tooltips of two child views, and hosts the
 * continue-exploring view model. Setting the ViewModel property passes the new value to CoreGrid
 * as its binding context. DismissTooltips closes each view's native tooltip and removes it from
 * the view's platform element. It then keeps that element in a field and listens for pointer moves
 * on it. A pointer move, a handler change or unloading puts the tooltip back from the MAUI tooltip
 * text and clears the field.
 */
using System;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Models.Accounts;
using Zendavia.Models.Abstractions;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.ViewModels.Gamers;
using FrameworkElement = Microsoft.UI.Xaml.FrameworkElement;

namespace Zendavia.Controls.CustomControls;

public partial class ContinueExploringControl : ContentView
{
    /// <summary>
    /// A field is non-null only while its view's tooltip is suspended, and then holds the element
    /// whose PointerMoved event is subscribed.
    /// </summary>
    private FrameworkElement? _suspendedCurrentGame;
    private FrameworkElement? _suspendedMoreOptions;

    public ContinueExploringControl()
    {
        InitializeComponent();

        // A new handler replaces the native element, so a suspension on the old element is undone
        // and unsubscribed first.
        CurrentGameBorder.HandlerChanging += OnTooltipHandlerChanging;
        ToggleMoreOptionsButton.HandlerChanging += OnTooltipHandlerChanging;
        Unloaded += OnControlUnloaded;
    }

    public ContinueExploringViewModel? ViewModel
    {
        get => (ContinueExploringViewModel?)GetValue(ViewModelProperty);
        set => SetValue(ViewModelProperty, value);
    }

    public static readonly BindableProperty ViewModelProperty =
        BindableProperty.Create(nameof(ViewModel), typeof(ContinueExploringViewModel), typeof(ContinueExploringControl), propertyChanged: OnViewModelChanged);

    private static void OnViewModelChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is ContinueExploringControl control)
            control.CoreGrid.BindingContext = control.ViewModel;
    }

    public void DismissTooltips()
    {
        SuspendTooltip(CurrentGameBorder, ref _suspendedCurrentGame);
        SuspendTooltip(ToggleMoreOptionsButton, ref _suspendedMoreOptions);
    }

    private void SuspendTooltip(View view, ref FrameworkElement? suspendedElement)
    {
        // When the view is already suspended, only a tooltip set again since then is closed, so
        // the handler is not subscribed twice.
        if (suspendedElement is not null)
        {
            HideNativeTooltip(suspendedElement);
            return;
        }

        var handler = view.Handler;
        if (handler is null)
            return;

        // The container view is used when one exists, otherwise the platform view.
        var element = (handler.ContainerView ?? handler.PlatformView) as FrameworkElement;
        if (element is null)
            return;

        // An element with no tooltip is not tracked, so nothing is restored later.
        if (!HideNativeTooltip(element))
            return;

        suspendedElement = element;
        element.PointerMoved += OnSuspendedTooltipPointerMoved;
    }

    /// <summary>
    /// Returns true only when a tooltip was attached and has now been removed.
    /// </summary>
    private static bool HideNativeTooltip(FrameworkElement element)
    {
        var tooltip = Microsoft.UI.Xaml.Controls.ToolTipService.GetToolTip(element);
        if (tooltip is null)
            return false;

        if (tooltip is Microsoft.UI.Xaml.Controls.ToolTip nativeTooltip)
            nativeTooltip.IsOpen = false;

        Microsoft.UI.Xaml.Controls.ToolTipService.SetToolTip(element, null);
        return true;
    }

    private void OnSuspendedTooltipPointerMoved(object sender, global::Microsoft.UI.Xaml.Input.PointerRoutedEventArgs e)
    {
        if (ReferenceEquals(sender, _suspendedCurrentGame))
            RestoreTooltip(CurrentGameBorder, ref _suspendedCurrentGame);
        else if (ReferenceEquals(sender, _suspendedMoreOptions))
            RestoreTooltip(ToggleMoreOptionsButton, ref _suspendedMoreOptions);
    }

    private void RestoreTooltip(View view, ref FrameworkElement? suspendedElement)
    {
        var element = suspendedElement;
        if (element is null)
            return;

        suspendedElement = null;
        element.PointerMoved -= OnSuspendedTooltipPointerMoved;

        // A tooltip put on the element in the meantime is kept as is.
        if (Microsoft.UI.Xaml.Controls.ToolTipService.GetToolTip(element) is not null)
            return;

        // The tooltip is rebuilt from the MAUI attached text, and a null or empty text leaves the
        // element without one.
        var tooltipText = ToolTipProperties.GetText(view);
        if (tooltipText is string text && !string.IsNullOrEmpty(text))
            Microsoft.UI.Xaml.Controls.ToolTipService.SetToolTip(element, text);
    }

    private void RestoreAllTooltips()
    {
        RestoreTooltip(CurrentGameBorder, ref _suspendedCurrentGame);
        RestoreTooltip(ToggleMoreOptionsButton, ref _suspendedMoreOptions);
    }

    private void OnTooltipHandlerChanging(object? sender, HandlerChangingEventArgs e)
    {
        // A null old handler means the view is getting its first handler, so nothing can be
        // suspended yet.
        if (e.OldHandler is null)
            return;

        if (ReferenceEquals(sender, CurrentGameBorder))
            RestoreTooltip(CurrentGameBorder, ref _suspendedCurrentGame);
        else if (ReferenceEquals(sender, ToggleMoreOptionsButton))
            RestoreTooltip(ToggleMoreOptionsButton, ref _suspendedMoreOptions);
    }

    private void OnControlUnloaded(object? sender, EventArgs e)
    {
        RestoreAllTooltips();
    }
}
