/*
 * Reads the outgoing request body as a string, when there is one, before passing the request on;
 * the text itself is not kept.
 */
namespace Zendavia.ApiClients.HttpHeaderHandlers;

public class RequestLoggingHandler : DelegatingHandler
{
    protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request,
        CancellationToken cancellationToken)
    {
        if (request.Content != null)
        {
            await request.Content.ReadAsStringAsync(cancellationToken);
        }

        return await base.SendAsync(request, cancellationToken);
    }
}
