/*
 * Customer account status: NotLinked (1) or Active (2); a zero value matches neither.
 */
namespace Zendavia.Shared.Domain.Enums.Commerce;

public enum CustomerAccountStatus
{
    NotLinked = 1,
    Active = 2
}
