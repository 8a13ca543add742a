/*
 * Stamps each request with ids read from the user session at send time: the account role id and,
 * when the role has an organization membership, its organization id. It also adds the user's
 * country and language ids when they are set. Nothing is cached, so a role or user switch shows up
 * on the next request.
 */
using Zendavia.StateManagement;

namespace Zendavia.ApiClients.HttpHeaderHandlers;

public class InfoHeaderHandler : DelegatingHandler
{
    private readonly IUserSession _userSession;

    public InfoHeaderHandler(IUserSession userSession)
    {
        _userSession = userSession;
    }

    protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request,
        CancellationToken cancellationToken)
    {
        if (_userSession.CurrentAccountRole != null)
        {
            request.Headers.Add("X-Account-Role-Id", _userSession.CurrentAccountRole.Id.ToString());
            // The organization header depends on the role, so it is never sent without
            // X-Account-Role-Id.
            if (_userSession.CurrentAccountRole.OrganizationMember != null)
            {
                var organizationId = _userSession.CurrentAccountRole.OrganizationMember.OrganizationId;
                request.Headers.Add("X-Organization-Id", organizationId.ToString());
            }
        }

        if (_userSession.CurrentUser?.CountryId != null)
        {
            request.Headers.Add("X-Country-Id", _userSession.CurrentUser?.CountryId.ToString());
        }

        if (_userSession.CurrentUser?.LanguageId != null)
        {
            request.Headers.Add("X-Language-Id", _userSession.CurrentUser?.LanguageId.ToString());
        }

        return await base.SendAsync(request, cancellationToken);
    }
}
