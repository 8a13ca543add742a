using Zendavia.Models;

namespace Zendavia.Services;

/// <summary>
/// Loads prepared queries for Kai.
/// </summary>
public interface IKaiQueryService
{
    Task<KaiQueryPage> GetKaiQueries();

    /// <summary>
    /// Query set for Zendavia Plus users.
    /// </summary>
    Task<List<KaiQuery>> GetZendaviaPlusQueries();
}
