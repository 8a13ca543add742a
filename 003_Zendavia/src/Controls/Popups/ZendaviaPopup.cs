/*
 * Non-generic popup base with the same first-open wrapping, shell resource adoption and focus
 * scope as ZendaviaPopup<T>, but with no readiness signal. CloseAsync instead waits for two
 * dispatcher yields on every call before closing.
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

public class ZendaviaPopup : Popup
{
    private bool _wrapped;
    /// <summary>
    /// Guards only against overlapping closes. The finally clears it after each attempt, whether it
    /// succeeded or failed, so a later CloseAsync runs again.
    /// </summary>
    private bool _isClosing;
    private IDisposable? focusScope;

    protected Grid Root { get; private set; } = default!;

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

                    if (_wrapped)
                        Root.Resources = Resources;
                }
            }
        }
    }

    /// <summary>
    /// Queues a callback on the dispatcher. The returned task completes only after that callback
    /// has yielded back to the dispatcher twice.
    /// </summary>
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

            // This wait runs on every close, including one that starts before OnOpened has run.
            await WaitForVisualStatesAsync();
            await base.CloseAsync(token);
        }
        finally
        {
            _isClosing = false;
        }
    }

    private void EnsureRoot()
    {
        if (_wrapped)
            return;

        var originalContent = Content;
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

    /// <summary>
    /// Opened is synchronous here, so the wrap and focus scope are set up without waiting for
    /// visual states.
    /// </summary>
    private void OnOpened(object? s, EventArgs e)
    {
        EnsureRoot();

        if (this.Window is ZendaviaWindow window)
        {
            focusScope = window.FocusManager.PushPopupScope(Root);
        }
    }

    /// <summary>
    /// Disposes the scope pushed in OnOpened. If the popup had no ZendaviaWindow, focusScope stays
    /// null and nothing is disposed.
    /// </summary>
    private void OnClosed(object? s, EventArgs e)
    {
        this.focusScope?.Dispose();
    }
}
