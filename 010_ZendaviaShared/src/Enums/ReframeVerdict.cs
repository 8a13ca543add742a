/*
 * Verdicts 0 to 2. Their names match three queue states, but their values differ; for example,
 * Approved is 0 here and 1 in ReframeQueueState.
 */
namespace Zendavia.Shared.Enums;

public enum ReframeVerdict
{
    Approved,
    Rejected,
    Pulled
}
