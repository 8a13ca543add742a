/*
 * Holds two folder paths, one for metadata and one for logs.
 */
namespace Zendavia.Services.Accounts.Launchers.Riot;

public sealed record RiotFiles(
    string MetadataFolder, string LogsFolder
);
