/*
 * Registers smart absolute layouts by long key, shows an item at an anchor point in a key's
 * layout, and clears one key or all keys.
 */
using Zendavia.Controls;
using Microsoft.Maui.Graphics;

namespace Zendavia.Services;

public interface ISmartLayoutService
{
    void RegisterLayout(long key, SmartAbsoluteLayout layout);

    void RequestShow(long key, SmartLayoutItem item, Point anchor, SmartPlacementOptions options = null);

    void Clear(long key);

    void ClearAll();
}
