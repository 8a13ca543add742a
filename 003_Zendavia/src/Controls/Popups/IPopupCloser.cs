/*
 * Contract for closing a popup asynchronously, handing back an untyped result object.
 */
namespace Zendavia.Controls.Popups;

public interface IPopupCloser
{
    Task CloseAsync(object result);
}
