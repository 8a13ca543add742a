using Zendavia.Filtering;

namespace Zendavia.ViewModels.Library;

/// <summary>
/// Copies section state to a filter and back again.
/// </summary>
public interface IFilterApplicable<TFilter>
{
    void ApplyTo(TFilter filter);
    void SetFrom(TFilter filter);
}

/// <summary>
/// A section of the library filter: copies its state to a <see cref="LibraryFilter"/> and back.
/// </summary>
public interface IFilterApplicable : IFilterApplicable<LibraryFilter>
{
}
