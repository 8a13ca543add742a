/*
 * Keeps a list of hover behaviors, each added at most once, so that ClearHoverBehaviors can reset
 * the hover state of every registered behavior in one pass.
 */
using Zendavia.Controls.Behaviors;

namespace Zendavia.Services.StateManagement;

public class HoverEffectManagementService : IHoverEffectManagementService
{
    private readonly List<GenericHoverBehavior> _hoverBehaviors = [];

    public void RegisterHoverBehavior(GenericHoverBehavior behavior)
    {
        if (!_hoverBehaviors.Contains(behavior))
            _hoverBehaviors.Add(behavior);
    }

    public void UnregisterHoverBehavior(GenericHoverBehavior behavior)
    {
        _hoverBehaviors.Remove(behavior);
    }

    public void ClearHoverBehaviors()
    {
        // Resetting leaves the list unchanged, so behaviors stay registered until they are
        // unregistered.
        foreach (var behavior in _hoverBehaviors)
        {
            behavior.ResetHover();
        }
    }
}
