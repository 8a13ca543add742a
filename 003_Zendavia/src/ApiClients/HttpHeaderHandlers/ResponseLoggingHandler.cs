/*
 * Waits for the rest of the pipeline, then reads the response body as a string when content is
 * present, and returns the response unchanged.
 */
namespace Zendavia.ApiClients.HttpHeaderHandlers;

public class ResponseLoggingHandler : DelegatingHandler
{
    protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request,
        CancellationToken cancellationToken)
    {
        var response = await base.SendAsync(request, cancellationToken);
        if (response.Content != null)
        {
            await response.Content.ReadAsStringAsync(cancellationToken);
        }

        return response;
    }
}
