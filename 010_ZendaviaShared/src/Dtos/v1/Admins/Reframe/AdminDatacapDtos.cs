using System.ComponentModel.DataAnnotations;
using System.Text.Json;
using Zendavia.Shared.Dtos.Attributes;

namespace Zendavia.Shared.Dtos.v1.Admins.Reframe;

/// <summary>
/// One reframe source image in the admin datacap review queue: game/product
/// identity, the current generation's renditions, acceptance metrics, and
/// the chain of prior decisions.
/// </summary>
public class AdminReframeRenderDto
{
    public long Id { get; set; }
    public int Generation { get; set; }
    /// <summary>
    /// Free-form string rather than an enum; the comment lists the values seen in the queue.
    /// </summary>
    public string State { get; set; } = "";    // awaiting_decision / rerendering / decided
    public string Outcome { get; set; } = "";  // template_defaults / portrait_gravity / dual_tighter / chrome / content
    public string? FramingVersion { get; set; }
    /// <summary>
    /// Reflects the current generation only; earlier generations appear through Decisions.
    /// </summary>
    public decimal FocusX { get; set; }        // current generation's rendered subject x
    public decimal Confidence { get; set; }
    public List<string> Colors { get; set; } = [];               // background hexes, most prominent first
    /// <summary>
    /// Keyed by rendition name; an empty map means no renditions for this generation.
    /// </summary>
    public Dictionary<string, string> Renditions { get; set; } = []; // rendition key → /datacap-reframe-media/ url
    /// <summary>
    /// Kept as raw JSON so metric fields can vary without changing this type; default is an
    /// undefined element until set.
    /// </summary>
    public JsonElement Metrics { get; set; }                      // acceptance verification metrics (raw JSON)
    public AdminReframeSourceDto Source { get; set; } = new();
    public List<AdminReframeDecisionDto> Decisions { get; set; } = [];
    public DateTimeOffset CreatedAt { get; set; }
}

/// <summary>A review decision on a reframed source; the note is optional.</summary>
public class ReframeDecisionRequest
{
    public string? Note { get; set; }
}

public class ReframeDecisionResultDto
{
    public AdminReframeDecisionDto Decision { get; set; } = new();
}

/// <summary>A source that failed extraction/framing for good — the quarantine review queue.</summary>
public class AdminReframeQuarantinedSourceDto
{
    public long Id { get; set; }
    public long ProductId { get; set; }
    public string? ProductName { get; set; }
    public string Stem { get; set; } = "";
    /// <summary>
    /// Counts failed attempts leading to quarantine; LastError holds the most recent failure text.
    /// </summary>
    public int AttemptCount { get; set; }
    public DateTimeOffset? LastAttemptAt { get; set; }
    public string? LastError { get; set; }
    public DateTimeOffset? QuarantinedAt { get; set; }
}

/// <summary>Place a hold on a source (auto fits are suspended) or clear one back to manual_only.</summary>
public class ReframeHoldRequest
{
    /// <summary>hold or manual_only.</summary>
    [Required]
    public string Hold { get; set; } = "";

    /// <summary>
    /// Optional free text stored alongside the hold and echoed back as HoldReason.
    /// </summary>
    public string? Reason { get; set; }
}

public class ReframeHoldResultDto
{
    public long SourceId { get; set; }
    /// <summary>
    /// Nullable in the result, so a source may come back with no hold at all.
    /// </summary>
    public string? Hold { get; set; }
    public string? HoldReason { get; set; }
}
