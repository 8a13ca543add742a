/*
 * Base page that links each page to its window's shell, initializes the view model once that shell
 * is known, and releases per-page resources after unload. The shell arrives through a completion
 * source, either in the constructor or on a later Window change. That unblocks
 * HandleInitialization to set the view model's identity and wait for readiness. AdoptScope and
 * SetParentShell may run in either order, and both register the owned scope with the shell.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Zendavia.Mvvm;
using Zendavia.ViewModels.Abstractions;
using Zendavia.ShellViewModels;
using Zendavia.Shells;
using Zendavia.Shells.Abstractions;
using Zendavia.Windowing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

#pragma warning disable CS1591, CA1806
#nullable enable

namespace Zendavia.Pages.Abstractions;

/// <summary>
/// Page component.
/// </summary>
public class PageBase : ContentPage
{
    /// <summary>
    /// Public fields.
    /// </summary>
    public static readonly BindableProperty RequiresInternetProperty = BindableProperty.Create(
        nameof(RequiresInternet),
        typeof(bool),
        typeof(PageBase),
        true,
        BindingMode.OneWay
    );

    public static readonly BindableProperty AllowUnderShellNavProperty = BindableProperty.Create(
        nameof(AllowUnderShellNav),
        typeof(bool),
        typeof(PageBase),
        false,
        BindingMode.OneWay
    ); 

    /// <summary>
    /// This limits only how long the busy claim is held; initialization keeps running after the
    /// limit.
    /// </summary>
    private static readonly TimeSpan _pageReadyTimeout = TimeSpan.FromSeconds(25);

    private readonly ViewModelBase _viewModel;
    /// <summary>
    /// RunContinuationsAsynchronously keeps the awaiting HandleInitialization from running inline
    /// inside TrySetResult.
    /// </summary>
    private readonly TaskCompletionSource<AppShellBase> _parentShellTcs;
    private SingletonViewModelTypes? _singletonViewModelTypes;
    private AppShellBase? _resolvedParentShell;
    /// <summary>
    /// When set, unloading disposes this scope instead of the view model.
    /// </summary>
    private IServiceScope? _ownedScope;

    public PageBase(ViewModelBase viewModel)
    {
        _viewModel = viewModel;
        _parentShellTcs = new TaskCompletionSource<AppShellBase>(TaskCreationOptions.RunContinuationsAsynchronously);

        Loaded += HandleLoaded;
        Unloaded += HandleUnloaded;

        // If no window with a shell is attached yet, the page waits for the Window property to
        // change.
        if (Window is ZendaviaWindow { Shell: { } shell })
        {
            SetParentShell(shell);
        }
        else
        {
            PropertyChanged += HandleWindowPropertyChanged;
        }

        Initialization = HandleInitialization();
    }

    /// <summary>
    /// Public properties.
    /// </summary>
    public bool AllowUnderShellNav
    {
        get => (bool)GetValue(AllowUnderShellNavProperty);
        set => SetValue(AllowUnderShellNavProperty, value);
    }

    public double ShellNavHeight => 60.0;

    public bool RequiresInternet
    {
        get => (bool)GetValue(RequiresInternetProperty);
        set => SetValue(RequiresInternetProperty, value);
    }

    public Task Initialization { get; }

    internal void AdoptScope(IServiceScope scope)
    {
        _ownedScope = scope;
        // If the shell is not known yet, SetParentShell tracks the scope later.
        _resolvedParentShell?.PageScopes.Track(scope);
    }

    private void SetParentShell(AppShellBase parentShell)
    {
        _resolvedParentShell = parentShell;
        // TrySetResult ignores later calls, so initialization uses the first shell set.
        _parentShellTcs.TrySetResult(parentShell);

        if (_ownedScope != null)
        {
            parentShell.PageScopes.Track(_ownedScope);
        }
    }

    private async Task HandleInitialization()
    {
        await Task.Yield();

        var parentShell = await _parentShellTcs.Task;
        _viewModel.SetIdentity(parentShell.Identifier);

        var isCurrentPage = parentShell.CurrentPage == this;
        // Only the page currently shown takes a busy claim named after its concrete type.
        // Disposing the claim at method exit releases it on timeout, success or failure.
        using var claim = isCurrentPage ? parentShell.ViewModel.BeginBusy(GetType().Name) : null;

        try
        {
            var ready = Task.WhenAll(parentShell.Initialization, _viewModel.Initialization);

            // Example: if readiness takes 30 s, the delay finishes first at 25 s, a warning is
            // logged and the claim is released while ready keeps running.
            if (await Task.WhenAny(ready, Task.Delay(_pageReadyTimeout)) != ready)
            {
                _viewModel.PageLogger.LogWarning(
                    "{Page} was not ready after {Timeout}s. Releasing the busy overlay; initialization is still running.",
                    GetType().Name,
                    _pageReadyTimeout.TotalSeconds
                );
                // Because ready is no longer awaited, this continuation is what logs a later
                // fault.
                _ = ready.ContinueWith(
                    t => _viewModel.PageLogger.LogError(t.Exception, "{Page} initialization failed", GetType().Name),
                    TaskContinuationOptions.OnlyOnFaulted
                );
            }
            else
            {
                await ready;
            }
        }
        catch (Exception ex)
        {
            _viewModel.PageLogger.LogError(ex, "{Page} initialization failed", GetType().Name);
        }
    }

    private void HandleWindowPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName != nameof(Window))
            return;

        if (Window is ZendaviaWindow { Shell: { } shell })
        {
            SetParentShell(shell);
            // Unsubscribing stops later window changes from calling SetParentShell again.
            PropertyChanged -= HandleWindowPropertyChanged;
        }
    }

    private void HandleLoaded(object? sender, EventArgs e)
    {
        // With ??=, the set is resolved on the first load that has a handler context and is then
        // kept.
        _singletonViewModelTypes ??= Handler?.MauiContext?.Services.GetRequiredService<SingletonViewModelTypes>();
        OnLoaded();
    }

    /// <summary>Runs each time the page is loaded; a page attaches its own handlers here.</summary>
    protected virtual void OnLoaded()
    {
    }

    /// <summary>Runs each time the page is unloaded; a page detaches what OnLoaded attached.</summary>
    protected virtual void OnUnloaded()
    {
    }

    private void HandleUnloaded(object? sender, EventArgs e)
    {
        OnUnloaded();
        // These checks run later on the dispatcher and skip a page still on the navigation stack
        // or rooted in a shell section.
        Dispatcher.Dispatch(() =>
        {
            if (Navigation.NavigationStack.Contains(this))
                return;

            if (IsShellSectionRoot(_resolvedParentShell))
                return;

            if (_ownedScope != null)
            {
                _resolvedParentShell?.PageScopes.Untrack(_ownedScope);
                _ownedScope.Dispose();
                _ownedScope = null;
                return;
            }

            // A view model of a listed singleton type is shared and is not disposed; disposal is
            // also skipped if the list was never resolved.
            if (_singletonViewModelTypes == null || _singletonViewModelTypes.Contains(_viewModel.GetType()))
                return;

            _viewModel.Dispose();
        });
    }

    /// <summary>
    /// Walks shell items, sections and contents, matching this page by reference.
    /// </summary>
    private bool IsShellSectionRoot(Shell? shell)
    {
        if (shell == null)
            return false;

        foreach (var item in shell.Items)
        {
            foreach (var section in item.Items)
            {
                foreach (var content in section.Items)
                {
                    if (ReferenceEquals(content.Content, this))
                        return true;
                }
            }
        }

        return false;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        // When the shell's flyout target is the current item, this page appearing marks the flyout
        // navigation as complete.
        if (Window?.Page is GamerAppShell shell
            && shell.BindingContext is GamerShellViewModel shellViewModel
            && ReferenceEquals(shellViewModel.TargetFlyout, shell.CurrentItem))
        {
            shellViewModel.NotifyFlyoutNavigationCompleted();
        }
    }
}
