using System.Text.Json.Serialization;



namespace Zendavia.Shared.Domain.Enums;

/// <summary>
/// The outcome of an ingestion run, written to its history record.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum DataIngestionStatus
{
    #region members

    /// <summary>InProgress.</summary>
    InProgress = 1,

    /// <summary>Succeeded.</summary>
    Succeeded = 2,

    /// <summary>Failed.</summary>
    Failed = 3,

    #endregion
}
