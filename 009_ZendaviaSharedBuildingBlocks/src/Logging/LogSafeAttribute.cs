namespace Zendavia.Shared.BuildingBlocks.Logging;

/// <summary>
/// Marks a property/field/parameter as safe to log (no redaction applied).
/// </summary>
/// <example><code>public sealed record Cmd([property: LogSafe] TagId TagId);</code></example>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
public sealed class LogSafeAttribute : Attribute;
