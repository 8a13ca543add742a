/*
 * Holds only the named-client key string for the cache API.
 */
namespace Zendavia.Clients;

public class CacheClient
{
    public const string ClientName = "ZendaviaCacheAPI";
}
