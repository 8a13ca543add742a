//-:cnd:noEmit
namespace Zendavia.Shared.Domain.Abstractions;

/// <summary>
/// Untracked persistent object: a row that is never soft-deleted and carries no audit columns.
/// </summary>
public abstract class Entity
{
    #region constructors and destructor

    /// <summary>
    /// Entity declares no members. It is the common root that every persistent base type derives
    /// from.
    /// </summary>
    protected Entity() { }

    #endregion
}
