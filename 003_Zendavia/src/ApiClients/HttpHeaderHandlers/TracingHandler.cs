/*
 * Wraps each outgoing HTTP call in a client activity and logs failed responses with both the local
 * trace id and the server's X-Trace-Id value. The response goes back to the caller unchanged; only
 * the logging depends on the status.
 */
using System.Diagnostics;
using Zendavia.Observability;
using Microsoft.Extensions.Logging;

namespace Zendavia.ApiClients.HttpHeaderHandlers;

public class TracingHandler(ILogger<TracingHandler> logger) : DelegatingHandler
{
    protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request,
        CancellationToken cancellationToken)
    {
        // The activity stays open until the method returns, so it spans the whole call; it is null
        // when nothing listens to the source, hence the null-conditional trace id below.
        using var activity =
            ZendaviaActivitySource.Source.StartActivity($"HTTP {request.Method}", ActivityKind.Client);
        var response = await base.SendAsync(request, cancellationToken);

        if (!response.IsSuccessStatusCode)
        {
            var apiTraceId = response.Headers.TryGetValues("X-Trace-Id", out var header)
                ? header.FirstOrDefault()
                : null;
            var statusCode = (int)response.StatusCode;
            var path = request.RequestUri?.AbsolutePath;
            var method = request.Method;

            // Statuses of 500 and up log as errors; other non-success codes, such as 404 or a 3xx,
            // log as warnings.
            if (statusCode >= 500)
                logger.LogError(
                    "ApiCallFailed: {Method} {Path} -> {StatusCode}, TraceId={TraceId}, ApiTraceId={ApiTraceId}",
                    method,
                    path,
                    statusCode,
                    activity?.TraceId.ToHexString(),
                    apiTraceId);
            else
                logger.LogWarning(
                    "ApiCallFailed: {Method} {Path} -> {StatusCode}, TraceId={TraceId}, ApiTraceId={ApiTraceId}",
                    method,
                    path,
                    statusCode,
                    activity?.TraceId.ToHexString(),
                    apiTraceId);
        }

        return response;
    }
}
