/*
 * Purpose of a flow handle; numbering starts at 1, so a zero value matches no member.
 */
namespace Zendavia.Shared.Domain.Enums.Auth;

public enum FlowHandlePurpose
{
    StepUp = 1,
    Link = 2,
    Reverify = 3
}
