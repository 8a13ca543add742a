//-:cnd:noEmit
namespace Zendavia.Shared.Domain.Enums;

/// <summary>
/// The type of requirement for feature availability.
/// </summary>
public enum FeatureRequirementType
{
    #region members

    /// <summary>
    /// Any of the required features must be enabled.
    /// </summary>
    Any = 1,

    /// <summary>
    /// All of the required features must be enabled.
    /// </summary>
    All = 2,

    #endregion
}
