/*
 * Selects between the two preview modes, Auto and Manual.
 */
namespace Zendavia.Controls.GameMediaPreviewNS;

public enum MediaPreviewMode
{
    Auto,
    Manual
}
