/*
 * Holds three base locations and derives fixed paths beneath them.
 */
using System.IO;


namespace Zendavia.Services.Accounts.Launchers.BattleNet;

public sealed record BattleNetFiles(
    string AgentFolder,
    string ClientConfigFile,
    string ClientDataFolder
)
{
    /// <summary>
    /// Recomputed on each access, so a copy with another folder yields matching paths.
    /// </summary>
    public string CachedData => Path.Combine(ClientDataFolder, "CachedData.db");
    public string CatalogCache => Path.Combine(ClientDataFolder, "Cache");

    public string ProductDb => Path.Combine(AgentFolder, "product.db");
    public string Aggregate => Path.Combine(AgentFolder, "aggregate.json");
}
