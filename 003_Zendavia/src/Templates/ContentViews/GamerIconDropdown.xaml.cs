/*
 * A dropdown whose visibility follows the two-way IsOpen property. Opening pushes a focus scope on
 * the hosting ZendaviaWindow, and closing disposes it. The view model is built from the handler's
 * services once a handler exists, and it is released when the handler goes or on unload. Both the
 * view model's VisibilityToggled event and CancelCommand flip IsOpen.
 */
using System;
using System.Windows.Input;
using LormeDor.Focus;
using Zendavia.Resources.Strings;
using Zendavia.ViewModels.Icons;
using Zendavia.Windowing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;

namespace Zendavia.Templates.ContentViews;

public partial class GamerIconDropdown : VerticalStackLayout, IFocusCancel, IFocusCommand
{
    public static readonly BindableProperty IsOpenProperty = BindableProperty.Create(nameof(IsOpen), typeof(bool),
        typeof(GamerIconDropdown), false, BindingMode.TwoWay, propertyChanged: OnIsOpenChanged);

    private IDisposable? _focusScope;
    private GamerIconDropdownViewModel? _viewModel;

    public bool IsOpen
    {
        get => (bool)GetValue(IsOpenProperty);
        set => SetValue(IsOpenProperty, value);
    }

    public GamerIconDropdown()
    {
        InitializeComponent();

        // propertyChanged fires only on a change, so the default false visibility must be applied
        // here.
        IsVisible = IsOpen;

        // Toggles IsOpen, which runs OnIsOpenChanged to hide the view and dispose the focus scope
        // when it becomes false.
        CancelCommand = new Command(() => IsOpen = !IsOpen);

        Loaded += OnLoaded;
        Unloaded += OnUnloaded;
    }

    private void OnLoaded(object? sender, EventArgs e)
    {
        EnsureViewModel();
    }

    private void OnUnloaded(object? sender, EventArgs e)
    {
        OnClosed();
        ReleaseViewModel();
    }

    private void EnsureViewModel()
    {
        if (_viewModel != null)
            return;

        // With no handler yet this returns without a view model, and OnHandlerChanged retries once
        // one attaches.
        var services = Handler?.MauiContext?.Services;
        if (services == null)
            return;

        // ActivatorUtilities fills constructor arguments from the container, so the view model
        // itself need not be registered.
        _viewModel = ActivatorUtilities.CreateInstance<GamerIconDropdownViewModel>(services);
        DropdownContent.BindingContext = _viewModel;
        _viewModel.VisibilityToggled += OnVisibilityToggled;
    }

    private void ReleaseViewModel()
    {
        if (_viewModel == null)
            return;

        // Unsubscribing first leaves the disposed view model holding no reference back to this
        // control.
        _viewModel.VisibilityToggled -= OnVisibilityToggled;
        DropdownContent.BindingContext = null;
        _viewModel.Dispose();
        _viewModel = null;
    }

    private void OnVisibilityToggled(object? sender, EventArgs e)
    {
        IsOpen = !IsOpen;
    }

    private static void OnIsOpenChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var dropdown = (GamerIconDropdown)bindable;
        var isOpen = (bool)newValue;
        dropdown.IsVisible = isOpen;

        if (isOpen)
            dropdown.OnOpened();
        else
            dropdown.OnClosed();
    }

    private void OnOpened()
    {
        // Outside a ZendaviaWindow no scope is pushed, so a later close has nothing to dispose.
        if (Window is not ZendaviaWindow window)
            return;

        if (_viewModel != null)
            _viewModel.WindowIdentifier = window.Identifier;

        // Drops any earlier scope so repeated opens don't stack scopes.
        _focusScope?.Dispose();
        _focusScope = window.FocusManager.PushScope(this);
    }

    private void OnClosed()
    {
        try
        {
            // Disposal errors are swallowed, and the finally block always clears the field.
            _focusScope?.Dispose();
        }
        catch
        {
            // Ignored
        }
        finally
        {
            _focusScope = null;
        }
    }

    protected override void OnHandlerChanged()
    {
        base.OnHandlerChanged();

        // A lost handler means the view is detached, so focus and the view model are released;
        // IsOpen keeps its value.
        if (Handler == null)
        {
            OnClosed();
            ReleaseViewModel();
        }
        else
        {
            EnsureViewModel();
        }
    }

    public ICommand CancelCommand { get; }
    public object? CancelParameter => null;
}
