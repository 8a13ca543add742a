/*
 * Request body for creating a post, with a PostType from the shared enums and string content
 * fields.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1.Kreators;

public class CreatePostDto
{
    /// <summary>
    /// Nullable, so a post may be sent with no tier id at all.
    /// </summary>
    public long? TierId { get; set; }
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
