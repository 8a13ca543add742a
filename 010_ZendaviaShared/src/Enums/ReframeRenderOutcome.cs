/*
 * Render outcomes Passed (0) and Held (1); a default value reads as Passed.
 */
namespace Zendavia.Shared.Enums;

public enum ReframeRenderOutcome
{
    Passed,
    Held
}
