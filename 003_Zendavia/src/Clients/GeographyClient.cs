namespace Zendavia.Clients;

/// <summary>
/// Client name + base address for the country/state/city API.
/// </summary>
public class GeographyClient
{
    /// <summary>Named client key.</summary>
    public const string ClientName = "GeographyAPI";

    /// <summary>Country/state/city API base URL.</summary>
    public const string BaseAddress = "https://api.countrystatecity.in/v1/";
}
