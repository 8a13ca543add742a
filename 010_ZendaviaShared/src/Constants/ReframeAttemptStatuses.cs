/*
 * Lowercase status strings for a reframe attempt: running, succeeded and failed.
 */
namespace Zendavia.Shared.Constants;

public static class ReframeAttemptStatuses
{
    public const string Running   = "running";
    public const string Succeeded = "succeeded";
    public const string Failed    = "failed";
}
