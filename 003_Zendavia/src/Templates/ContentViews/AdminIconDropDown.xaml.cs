/*
 * Shows and hides a dropdown panel from the two-way IsOpen property, which also drives focus
 * handling. Opening pushes a focus scope for this control on the hosting ZendaviaWindow's
 * FocusManager; closing, unloading or losing the handler disposes that scope. The view model is
 * resolved from the handler's services on load or handler attach and bound to both stacks. Its
 * VisibilityToggled event and CancelCommand both flip IsOpen.
 */
using System.Windows.Input;
using Zendavia.Windowing;
using Zendavia.ViewModels.Icons;
using LormeDor.Focus;
using Microsoft.Extensions.DependencyInjection;

namespace Zendavia.Templates.ContentViews;

public partial class AdminIconDropDown : Grid, IFocusCommand, IFocusCancel
{
    private IDisposable? _focusScope;
    private BaseIconDropdownViewModel? _viewModel;
    public static readonly BindableProperty IsOpenProperty = BindableProperty.Create(
        nameof(IsOpen),
        typeof(bool),
        typeof(AdminIconDropDown),
        false,
        BindingMode.TwoWay,
        propertyChanged: OnIsOpenChanged);

    public bool IsOpen
    {
        get => (bool)GetValue(IsOpenProperty);
        set => SetValue(IsOpenProperty, value);
    }

    public AdminIconDropDown()
    {
        InitializeComponent();
        // The property-changed callback does not run for the default value, so initial visibility
        // is set here.
        IsVisible = IsOpen;
        // Toggling acts as closing whenever the dropdown is open.
        CancelCommand = new Command(() => IsOpen = !IsOpen);
        Unloaded += OnUnloaded;
        Loaded += OnLoaded;
    }

    private void OnLoaded(object? sender, EventArgs e)
    {
        // Loaded can arrive before a handler exists, and EnsureViewModel dereferences
        // Handler.MauiContext without null checks.
        if (Handler?.MauiContext != null)
            EnsureViewModel();
    }


    /// <summary>
    /// Unloading counts as closing: any pushed focus scope is released, and the view model is
    /// disposed and dropped so a later load or handler attach resolves a fresh one.
    /// </summary>
    private void OnUnloaded(object? sender, EventArgs e)
    {
        OnClosed();
        _viewModel?.Dispose();
        _viewModel = null;
    }
    
    private static void OnIsOpenChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var control = (AdminIconDropDown)bindable;
        bool isOpen = (bool)newValue;

        control.IsVisible = isOpen;

        if (isOpen)
            control.OnOpened();
        else
            control.OnClosed();
    }
    
    private void OnOpened()
    {
        // Without a ZendaviaWindow there is no focus manager, so opening only shows the panel and
        // pushes no scope.
        if (Window is not ZendaviaWindow window) return;
        if (_viewModel != null)
            _viewModel.WindowIdentifier = window.Identifier;
        
        // Disposing any earlier scope first keeps repeated opens from stacking scopes.
        _focusScope?.Dispose();
        _focusScope = window.FocusManager.PushScope(this, null);
    }

    private void OnClosed()
    {
        try
        {
            // A dispose failure is swallowed, and finally still clears the field, so a second
            // close never disposes the same scope twice.
            _focusScope?.Dispose();
        }
        catch
        {
            // ignored
        }
        finally
        {
            _focusScope = null;
        }
    }

    protected override void OnHandlerChanged()
    {
        base.OnHandlerChanged();
        if (Handler == null)
        {
            // On detach only the focus scope is released; the view model is kept.
            OnClosed();
            return;
        }
        
        EnsureViewModel();
    }

    private void EnsureViewModel()
    {
        if (_viewModel == null)
        {
            // GetRequiredService throws if no BaseIconDropdownViewModel is registered.
            _viewModel = Handler!.MauiContext!.Services.GetRequiredService<BaseIconDropdownViewModel>();
            NameStack.BindingContext = _viewModel;
            SettingsStack.BindingContext = _viewModel;
            _viewModel.VisibilityToggled += (_, _) => IsOpen = !IsOpen;
        }
    }

    public ICommand CancelCommand { get; }
    public object? CancelParameter => null;
}
