/*
 * Two auth roles; with no explicit numbers, Admin is 0 and SuperAdmin is 1.
 */
namespace Zendavia.Shared.Enums;

public enum AuthRole
{
    Admin,
    SuperAdmin
}
