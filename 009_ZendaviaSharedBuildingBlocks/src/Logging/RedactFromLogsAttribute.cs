namespace Zendavia.Shared.BuildingBlocks.Logging;

/// <summary>
/// Per-type opt-in to "any property named *Code/*Password/… is redacted in logs".
/// Apply this to value-object classes that wrap a single inner value (e.g. <c>TagId</c>).
/// Property names already redacted by the global default rule do not need this attribute.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = false)]
public sealed class RedactFromLogsAttribute : Attribute;
