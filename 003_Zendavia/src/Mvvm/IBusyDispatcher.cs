/*
 * Sets or clears a busy state through one boolean call.
 */
namespace Zendavia.Mvvm;

public interface IBusyDispatcher
{
    void SetBusy(bool isBusy);
}
