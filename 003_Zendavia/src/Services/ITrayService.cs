/*
 * Tray service with a running flag, an initialization call and a settable click handler.
 */
using Zendavia.Focus;

namespace Zendavia.Services;

public interface ITrayService
{
    bool IsRunning { get; }

    void Initialize();

    Action ClickHandler { get; set; }
}
