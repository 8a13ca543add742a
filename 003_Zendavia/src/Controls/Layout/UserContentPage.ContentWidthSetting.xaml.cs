/*
 * Two layout choices for page content: centred or full width.
 */
namespace Zendavia.Controls.Layout;

public partial class UserContentPage
{
    public enum ContentWidthSetting
    {
        Centered,
        FullWidth,
    }
}
