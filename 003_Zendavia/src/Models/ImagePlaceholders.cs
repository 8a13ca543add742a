/*
 * Fallback image file names in which several constants share one file: GameIcon, both achievement
 * icons, UserIcon, FriendIcon and TerminalItemImage all use the same icon, while KreatorIcon
 * reuses the cover image and PostImage reuses the background image.
 */
namespace Zendavia.Models;

public static class ImagePlaceholders
{
    public const string GameIcon = "solrelio_icon_g.png";
    public const string GameCover = "placeholder_game_cover.png";
    public const string GameBackground = "placeholder_game_background.png";
    public const string GameAchievementIcon = "solrelio_icon_g.png";
    public const string GameAchievementMissingIcon = "solrelio_icon_g.png";
    public const string UserIcon = "solrelio_icon_g.png";
    public const string KreatorIcon = "placeholder_game_cover.png";
    public const string FriendIcon = "solrelio_icon_g.png";
    public const string TerminalItemImage = "solrelio_icon_g.png";
    public const string PostImage = "placeholder_game_background.png";
}
