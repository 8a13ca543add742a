// Stand-in for CommunityToolkit.Maui.Core's IPopupResult / IPopupResult<T> (the package is not served here).
namespace CommunityToolkit.Maui.Core;

/// <summary>What a shown popup ended with.</summary>
public interface IPopupResult
{
	bool WasDismissedByTappingOutsideOfPopup { get; }
}

/// <summary>What a shown popup ended with, including the value it was closed with.</summary>
public interface IPopupResult<T> : IPopupResult
{
	T? Result { get; }
}

sealed class PopupResult(bool wasDismissedByTappingOutsideOfPopup) : IPopupResult
{
	public bool WasDismissedByTappingOutsideOfPopup { get; } = wasDismissedByTappingOutsideOfPopup;
}

sealed class PopupResult<T>(T? result, bool wasDismissedByTappingOutsideOfPopup) : IPopupResult<T>
{
	public T? Result { get; } = result;
	public bool WasDismissedByTappingOutsideOfPopup { get; } = wasDismissedByTappingOutsideOfPopup;
}
