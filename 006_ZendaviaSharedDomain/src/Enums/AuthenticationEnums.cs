//-:cnd:noEmit
namespace Zendavia.Shared.Domain.Enums;

/// <summary>
/// A role, as conceded rather than as attained.
/// </summary>
public enum AuthRole
{
    #region members

    /// <summary>Admin.</summary>
    Admin,

    /// <summary>SuperAdmin.</summary>
    SuperAdmin,

    #endregion
}

/// <summary>
/// A permission, as conceded rather than as attained.
/// </summary>
public enum AuthPermission
{
    #region members

    /// <summary>AdminManageAll.</summary>
    AdminManageAll = 0,

    #endregion
}
