/*
 * Permission names; AdminManageAll is the only member and has value 0.
 */
namespace Zendavia.Shared.Enums;

public enum AuthPermission
{
    AdminManageAll
}
