using System.Diagnostics.CodeAnalysis;
using Zendavia.ApiClients.V2;
using Microsoft.Extensions.Logging;

namespace Zendavia.ApiClients.HttpHeaderHandlers;

/// <summary>
/// When a response marks the request as refused until the session rotates, rotates the
/// session once and replays the request with the caller's original headers. A refusal
/// the rotation does not answer is returned unchanged for the consumer's own error handling.
/// </summary>
public sealed class UnsafeMethodReplayHandler(
    V2.IAuthApiClient authApiClient,
    SessionRotationGate rotationGate,
    ILogger<UnsafeMethodReplayHandler> logger) : DelegatingHandler
{
    private const string RotationRequired = "required";

    protected override async Task<HttpResponseMessage> SendAsync(
        HttpRequestMessage request,
        CancellationToken cancellationToken)
    {
        // The headers are captured up front so the replay can be sent with the caller's
        // original headers.
        var callerHeaders = request.Headers
            .Select(header => (header.Key, Values: header.Value.ToArray()))
            .ToList();

        // Read before the first send, so the gate gets the generation this request went out under.
        var generation = rotationGate.Generation;
        var response = await base.SendAsync(request, cancellationToken);

        if (!IsRotationRequired(response))
            return response;

        // Any response without the rotation header is returned untouched.
        bool rotated;
        try
        {
            rotated = await rotationGate.RotateAsync(generation, TryRotateAsync, cancellationToken);
        }
        catch
        {
            // The refused response is disposed here because the exception replaces it and no
            // caller will receive it.
            response.Dispose();
            throw;
        }

        // When rotation fails, the refusal is returned as is and the caller owns its disposal.
        if (!rotated)
            return response;

        LoggerExtensions.LogInformation(logger, "The session rotated after a refused {Method}; replaying it once.",
            request.Method);
        response.Dispose();

        // Handlers further down may have changed the headers during the first send; clearing and
        // restoring sends the replay with only the caller's headers.
        request.Headers.Clear();
        foreach (var (key, values) in callerHeaders)
            request.Headers.TryAddWithoutValidation(key, values);

        // There is only one replay: its response is returned even if it is refused again.
        return await base.SendAsync(request, cancellationToken);
    }

    private static bool IsRotationRequired(HttpResponseMessage response)
    {
        // Only the exact, case-sensitive value "required" counts.
        return response.Headers.TryGetValues("X-Zendavia-Session-Rotation", out var values) &&
               values.Contains(RotationRequired, StringComparer.Ordinal);
    }

    [SuppressMessage("Design", "CA1031:Do not catch general exception types", Justification =
        "Rotation is a best-effort repair: any failure leaves the fresh edge refusal in hand.")]
    private async Task<bool> TryRotateAsync()
    {
        try
        {
            // A non-success status or any exception counts as a failed rotation.
            using var session = await authApiClient.GetSession();
            return session.IsSuccessStatusCode;
        }
        catch (Exception ex)
        {
            LoggerExtensions.LogWarning(logger, ex, "Session rotation after a refused request failed.");
            return false;
        }
    }
}
