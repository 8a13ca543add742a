using System.Text.Json.Serialization;



namespace Zendavia.Shared.Domain.Enums;

/// <summary>
/// The high-level kind of a file; what it is, independent of purpose, serialized by name.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum FileType
{
    #region members

    /// <summary>General.</summary>
    General = 1,

    /// <summary>Image.</summary>
    Image = 2,

    /// <summary>Video.</summary>
    Video = 3,

    /// <summary>ProductBuild.</summary>
    ProductBuild = 4,

    /// <summary>BugReportLog.</summary>
    BugReportLog = 5,

    #endregion
}
