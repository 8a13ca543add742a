/*
 * Generic popup base that, on first open, wraps its content in a transparent full-size Grid, takes
 * the resources of the window's shell, and registers Root as a focus scope that is disposed on
 * close. Opening completes a one-shot readiness signal after two dispatcher yields. Both
 * CloseAsync overloads wait for that signal or 500 ms, whichever comes first, before handing off
 * to the toolkit's close.
 */
using CommunityToolkit.Maui.Views;
using Zendavia.Shells.Abstractions;
using Zendavia.Windowing;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace Zendavia.Controls.Popups;

/// <summary>
/// Generic base with the same wrapping and resources as ZendaviaPopup, but closing waits for the
/// opened handler to finish its settle step.
/// </summary>
public class ZendaviaPopup<T> : Popup<T>
{
    private bool _wrapped;
    /// <summary>
    /// Set when a close starts and cleared only if that close throws, so once a close succeeds
    /// every later call returns at once.
    /// </summary>
    private bool _isClosing;
    private IDisposable? focusScope;

    protected Grid Root { get; private set; } = default!;

    /// <summary>
    /// Completed once per instance by OnOpened, and later TrySetResult calls have no effect.
    /// Asynchronous continuations keep an awaiting CloseAsync from resuming inside OnOpened.
    /// </summary>
    readonly TaskCompletionSource _ready = new(TaskCreationOptions.RunContinuationsAsynchronously);
    public ZendaviaPopup()
    {
        Opened += OnOpened;
        Closed += OnClosed;
    }

    protected override void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        base.OnPropertyChanged(propertyName);

        if (propertyName == nameof(Window))
        {
            // When the popup is attached to a window, ensure the popup has the same resources as the window's shell.
            if (this.Window is ZendaviaWindow window)
            {
                var shell = window.Shell as AppShellBase;

                if (shell != null)
                {
                    Resources = shell.Resources;

                    // EnsureRoot gave Root the earlier dictionary, so Root must be repointed when
                    // the shell's resources arrive after wrapping.
                    if (_wrapped)
                        Root.Resources = Resources;
                }
            }
        }
    }

    private Task WaitForVisualStatesAsync()
    {
        return Dispatcher.DispatchAsync(async () =>
        {
            // Let VSM complete transitions
            await Task.Yield();
            await Task.Yield();
        });
    }

    public override async Task CloseAsync(CancellationToken token = default)
    {
        if (_isClosing)
            return;

        try
        {
            _isClosing = true;

            // WhenAny does not throw. If the token is cancelled, the delay ends as cancelled and
            // the wait simply finishes early. A popup whose open handler never completes still
            // closes after 500 ms.
            await Task.WhenAny(_ready.Task, Task.Delay(500, token));
            await base.CloseAsync(token);
        }
        catch
        {
            _isClosing = false;
            throw;
        }
    }

    public override async Task CloseAsync(T result, CancellationToken token = default)
    {
        if (_isClosing)
            return;

        try
        {
            _isClosing = true;

            await Task.WhenAny(_ready.Task, Task.Delay(500, token));
            await base.CloseAsync(result, token);
        }
        catch
        {
            _isClosing = false;
            throw;
        }
    }

    private void EnsureRoot()
    {
        if (_wrapped)
            return;

        var originalContent = Content;
        // Clearing Content detaches the original view from the popup before it becomes the only
        // child of Root.
        Content = null;

        // Create Root only when needed
        Root = new Grid
        {
            BackgroundColor = Colors.Transparent,
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.Fill
        };

        if (originalContent is not null)
            Root.Children.Add(originalContent);

        Content = Root;
        Root.Resources = Resources;

        _wrapped = true;
    }

    private async void OnOpened(object? s, EventArgs e)
    {
        EnsureRoot();

        if (Window is ZendaviaWindow window)
        {
            // EnsureRoot has just run, so Root is set before it is pushed as the focus scope.
            focusScope = window.FocusManager.PushPopupScope(Root);
        }

        await WaitForVisualStatesAsync();
        _ready.TrySetResult();
    }

    private void OnClosed(object? s, EventArgs e)
    {
        this.focusScope?.Dispose();
    }
}
