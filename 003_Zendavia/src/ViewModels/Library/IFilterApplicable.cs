namespace Zendavia.ViewModels.Library;

/// <summary>
/// Copies section state to a filter and back again.
/// </summary>
public interface IFilterApplicable<TFilter>
{
    void ApplyTo(TFilter filter);
    void SetFrom(TFilter filter);
}
