using System.Text;
using Zendavia.Shared.BuildingBlocks.Logging;

namespace Zendavia.Shared.Contracts.Play;

/// <summary>Send a download-link request for a play.</summary>
[RedactFromLogs]
public sealed record SendDownloadLinkRequest(
    string? Email = null
)
{
    /// <summary>
    /// Only the presence of an address is printed, so logs can tell an omitted e-mail from a
    /// supplied one.
    /// </summary>
    private bool PrintMembers(StringBuilder builder)
    {
        builder.Append($"{nameof(Email)} = {(Email is null ? "null" : "[redacted]")}");
        return true;
    }
}

/// <summary>Response after sending a download link to an email.</summary>
public sealed record DownloadLinkSentResponse(string SentTo);
