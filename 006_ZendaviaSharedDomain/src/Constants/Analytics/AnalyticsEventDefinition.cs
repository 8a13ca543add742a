namespace Zendavia.Shared.Domain.Constants.Analytics;

using System;
using System.Collections.Generic;
using Zendavia.Shared.Domain.Enums.Analytics;

/// <summary>
/// A registered product analytics event. Definitions can only be created inside this assembly,
/// so unregistered event names cannot be entered elsewhere.
/// </summary>
public sealed record AnalyticsEventDefinition
{
    /// <summary>
    /// Internal so that definitions can only be created inside this assembly, which keeps the
    /// registered set closed. The arguments are stored as given, with nothing checked, trimmed or
    /// copied; the caller must pass the final name and required property list.
    /// </summary>
    internal AnalyticsEventDefinition(
        string name,
        string @object,
        string action,
        AnalyticsEnvelopeType envelope,
        AnalyticsEventOrigin origin,
        IReadOnlyList<string> requiredProperties,
        string description)
    {
        Name = name;
        Object = @object;
        Action = action;
        Envelope = envelope;
        Origin = origin;
        // The list is kept by reference, so a caller that later changes a mutable list passed in
        // here also changes this definition.
        RequiredProperties = requiredProperties;
        Description = description;
    }

    /// <summary>The analytics event name as it is stored.</summary>
    public string Name { get; }

    /// <summary>The analytics object.</summary>
    public string Object { get; }

    /// <summary>The analytics action.</summary>
    public string Action { get; }

    /// <summary>The envelope the event is sent in.</summary>
    public AnalyticsEnvelopeType Envelope { get; }

    /// <summary>The origin of the event.</summary>
    public AnalyticsEventOrigin Origin { get; }

    /// <summary>Every property this event must carry.</summary>
    public IReadOnlyList<string> RequiredProperties { get; }

    /// <summary>Human description of when the event is fired.</summary>
    public string Description { get; }
}
