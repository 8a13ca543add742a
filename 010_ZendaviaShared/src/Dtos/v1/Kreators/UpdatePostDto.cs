/*
 * Post edit body with the same fields as CreatePostDto except TierId, so an update request carries
 * no tier id.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1.Kreators;

public class UpdatePostDto
{
    public string? Title { get; set; }
    public string? Preview { get; set; }
    public PostType PostType { get; set; }
    public string? PostData { get; set; }
    public bool Visibility { get; set; }
    public bool Pinned { get; set; }
    public bool Upload { get; set; }
    public bool Edited { get; set; }
    public string? Caption { get; set; }
}
