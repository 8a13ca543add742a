/*
 * Admin product link shapes: an inbound request with a required type and optional URL, and an
 * outbound response that adds the link's id.
 */
using Zendavia.Shared.Dtos.Attributes;

namespace Zendavia.Shared.Dtos.v1.Admins.ProductLinks;

[InboundDto]
public class AdminProductLinkRequest
{
    public required string Type { get; set; }
    public string? Url { get; set; }
}

[OutboundDto]
public class AdminProductLinkResponse
{
    public long Id { get; set; }
    public required string Type { get; set; }
    public string? Url { get; set; }
}
