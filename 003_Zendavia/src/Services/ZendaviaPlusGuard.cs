using CommunityToolkit.Maui;
using Zendavia.Controls.Popups;
using Zendavia.Controls.Popups.Checkout;
using Zendavia.Services.Popups;
using Zendavia.StateManagement;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Threading.Tasks;

namespace Zendavia.Services;

/// <summary>
/// Gates a feature behind the Zendavia+ membership. Screens call
/// <see cref="TryAccessAsync"/> before running the gated flow; a non-member is
/// shown the <see cref="ZendaviaPlusPopup"/> and is let through only if the
/// membership is active afterwards.
/// </summary>
public class ZendaviaPlusGuard : IZendaviaPlusGuard
{
    private readonly IUserSession _userSession;
    private readonly IServiceProvider _serviceProvider;
    private readonly IZendaviaPopupPresenter _popupPresenter;

    public ZendaviaPlusGuard(
        IUserSession userSession,
        IServiceProvider serviceProvider,
        IZendaviaPopupPresenter popupPresenter)
    {
        _userSession = userSession;
        _serviceProvider = serviceProvider;
        _popupPresenter = popupPresenter;
    }

    /// <inheritdoc />
    public bool HasAccess => _userSession.HasZendaviaPlus;

    /// <inheritdoc />
    public async Task<bool> TryAccessAsync(PopupHost host = default)
    {
        if (_userSession.HasZendaviaPlus)
            return true;

        var popup = ActivatorUtilities.CreateInstance<ZendaviaPlusPopup>(_serviceProvider);
        // The checkout result is ignored; only the session state afterwards decides access.
        await _popupPresenter.ShowSingleAsync<CheckoutResult>(popup, host, new PopupOptions { Shape = null });

        return _userSession.HasZendaviaPlus;
    }
}
