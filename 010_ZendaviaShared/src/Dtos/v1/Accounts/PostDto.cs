/*
 * Describes a post by an account role: author display name, icon and colour index, optional
 * product id, title, preview, post type, PostData string, caption, visibility, pinned, upload,
 * edited and favorite flags, and creation date.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1.Accounts;

public class PostDto : DtoBase
{
    public long AccountRoleId { get; set; }
    public string? DisplayName { get; set; }
    public long? ProductId { get; set; }
    public string? ProfileIcon { get; set; }
    public long FallbackColorIndex { get; set; }

    public string? Title { get; set; }
    public string? Preview { get; set; }
    public PostType PostType { get; set; }
    public string? PostData { get; set; }
    public bool Visibility { get; set; }
    public bool Pinned { get; set; }
    public bool Upload { get; set; }
    public bool Edited { get; set; }
    public string? Caption { get; set; }
    public bool Favorite { get; set; }
    public DateTime CreatedDate { get; set; }
}
