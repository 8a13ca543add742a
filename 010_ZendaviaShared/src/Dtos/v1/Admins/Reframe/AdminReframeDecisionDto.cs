/*
 * One Reframe decision. Verdict and Origin default to empty strings, the reviewer id and note may
 * be null, and DecidedAt keeps its UTC offset.
 */
namespace Zendavia.Shared.Dtos.v1.Admins.Reframe;

public class AdminReframeDecisionDto
{
    public long Id { get; set; }

    public string Verdict { get; set; } = "";

    public string Origin { get; set; } = "";

    public string? ReviewerId { get; set; }

    public string? Note { get; set; }

    public DateTimeOffset DecidedAt { get; set; }
}
