/*
 * Defines the immutable settings record loaded from embedded JSON, with a source-generated
 * serializer context that matches JSON property names case-insensitively.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Zendavia.Environmental;

public sealed record AppConfig
{
    public required string DeploymentEnvironment { get; init; }
    public required string ApiBaseUrl { get; init; }
    public required string WebAppRootUrl { get; init; }
    public required string AppUpdatesUrl { get; init; }
    /// <summary>
    /// Not required, so it stays false when the JSON omits it.
    /// </summary>
    public bool EnableFeatureFlagPage { get; init; }

    /// <summary>
    /// The comparison is ordinal and case-sensitive, so "production" yields false.
    /// </summary>
    public bool IsProduction =>
        string.Equals(DeploymentEnvironment, "Production", StringComparison.Ordinal);
}

[JsonSourceGenerationOptions(PropertyNameCaseInsensitive = true)]
[JsonSerializable(typeof(AppConfig))]
internal sealed partial class AppConfigJsonContext : JsonSerializerContext;
