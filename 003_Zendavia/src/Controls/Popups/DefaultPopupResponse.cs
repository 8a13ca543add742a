/*
 * Popup results that always report dismissal by tapping outside, with a default typed result.
 */
using CommunityToolkit.Maui.Core;

namespace Zendavia.Controls.Popups;

public class DefaultPopupResponse : IPopupResult
{
    public bool WasDismissedByTappingOutsideOfPopup { get; } = true;
}

public class DefaultPopupResponse<T> : DefaultPopupResponse, IPopupResult<T>
{
    public T Result { get; } = default!;
}
