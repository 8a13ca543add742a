//-:cnd:noEmit
namespace Zendavia.Shared.Domain.Enums;

/// <summary>
/// Identifier scheme a perspective carries.
/// </summary>
public enum ExternalMetadataType
{
    #region members

    /// <summary>Identifier. Stored 1.</summary>
    Id = 1,

    #endregion
}
