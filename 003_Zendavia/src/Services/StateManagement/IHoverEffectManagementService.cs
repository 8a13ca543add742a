/*
 * Contract for tracking hover behaviors: callers register or unregister one, or clear every
 * registration at once.
 */
namespace Zendavia.Services.StateManagement;

using Zendavia.Controls.Behaviors;

public interface IHoverEffectManagementService
{
    void RegisterHoverBehavior(GenericHoverBehavior behavior);
    void UnregisterHoverBehavior(GenericHoverBehavior behavior);
    void ClearHoverBehaviors();
}
