/*
 * Shows popups on a given host. ShowSingleAsync and ShowAsync take a built popup and options and
 * return an untyped or typed result. The generic ShowAsync instead names the popup by type and
 * takes optional query attributes.
 */
using CommunityToolkit.Maui;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Views;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendavia.Services.Popups;

public interface IZendaviaPopupPresenter
{
    Task<IPopupResult> ShowSingleAsync(Popup popup, PopupHost host, PopupOptions options = null);
    Task<IPopupResult<T>> ShowSingleAsync<T>(Popup popup, PopupHost host, PopupOptions options = null);
    Task<IPopupResult> ShowAsync(Popup popup, PopupHost host, PopupOptions options = null);
    Task<IPopupResult> ShowAsync<TPopup>(PopupHost host, IDictionary<string, object> queryAttributes = null);
}
