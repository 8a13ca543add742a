/*
 * Event data holding a display name, organization ID and access token, all nullable and set only
 * through the constructor.
 */
namespace Zendavia.Events;

public class AuthenticationEventArgs : EventArgs
{
    public string? DisplayName { get; private set; }
    public long? OrganizationId { get; private set; }
    public string? AccessToken { get; private set; }
    
    public AuthenticationEventArgs(string? displayName, long? organizationId, string? accessToken)
    {
        DisplayName = displayName;
        OrganizationId = organizationId;
        AccessToken = accessToken;
    }
    
    /// <summary>
    /// Lets a handler unpack all three values at once, as in var (name, orgId, token) = args.
    /// </summary>
    public void Deconstruct(out string? displayName, out long? organizationId, out string? accessToken)
    { 
        displayName = DisplayName;
        organizationId = OrganizationId; 
        accessToken = AccessToken;
    }
}
