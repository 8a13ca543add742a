/*
 * A grid control that resolves its view model from the handler's service container, makes it the
 * binding context, then disposes and clears it on unload so that a later load resolves a new
 * instance.
 */
using Zendavia.ViewModels.Friends;
using Microsoft.Extensions.DependencyInjection;
namespace Zendavia.Controls;
public partial class FriendsButton : Grid
{
    private FriendsButtonViewModel? _viewModel;

    public FriendsButton()
    {
        InitializeComponent();
        Loaded += OnLoaded;
        Unloaded += OnUnloaded;
    }

    protected override void OnHandlerChanged()
    {
        base.OnHandlerChanged();
        if (Handler == null)
        {
            return;
        }

        // Guard keeps an existing view model when the handler changes again.
        if (_viewModel == null)
        {
            _viewModel = Handler.MauiContext!.Services.GetRequiredService<FriendsButtonViewModel>();
            BindingContext = _viewModel;
        }
    }

    private void OnLoaded(object? sender, EventArgs e)
    {
        // Covers a reload after unload cleared the view model, provided a handler is attached.
        if (_viewModel == null && Handler?.MauiContext != null)
        {
            _viewModel = Handler.MauiContext.Services.GetRequiredService<FriendsButtonViewModel>();
            BindingContext = _viewModel;
        }
    }

    private void OnUnloaded(object? sender, EventArgs e)
    {
        _viewModel?.Dispose();
        // Cleared so the next load resolves a fresh instance.
        _viewModel = null;
    }
}
