namespace Zendavia.Mvvm;

/// <summary>
/// Marks a view model that navigates its own window (the shell view models and the view models
/// that run their own back and page commands).
/// </summary>
public interface INavigationOwner
{
}
