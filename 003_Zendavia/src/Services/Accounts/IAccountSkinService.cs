using Zendavia.Models;

namespace Zendavia.Services.Accounts;

/// <summary>
/// Solrelio skins owned by the account.
/// </summary>
public interface IAccountSkinService
{
    Task<List<SolrelioSkin>> GetAll();

    /// <summary>
    /// The id is nullable, so the lookup may be called without one.
    /// </summary>
    Task<SolrelioSkin> GetById(long? solrelioSkinId);

    Task<bool> Create(long solrelioSkinId);

    /// <summary>
    /// Makes the skin the active one.
    /// </summary>
    Task<bool> SetSolrelioSkin(long solrelioSkinId);
}
