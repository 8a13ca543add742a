/*
 * Paths to the Galaxy database, jobs database and client log.
 */
namespace Zendavia.Services.Accounts.Launchers.Gog;

public sealed record GogFiles(string GalaxyDatabase, string JobsDatabase, string ClientLog);
