/*
 * Active or inactive selection state; with no converter attribute, it serializes as its number.
 */
namespace Zendavia.Enums.Admins;

public enum Selected
{
    Active,
    Inactive
}
