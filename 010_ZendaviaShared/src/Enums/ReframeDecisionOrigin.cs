/*
 * Decision origins; Human is 0 and therefore the default.
 */
namespace Zendavia.Shared.Enums;

public enum ReframeDecisionOrigin
{
    Human,
    Autopilot
}
