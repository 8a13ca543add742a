/*
 * Conditional with no overrides: shows EvalTrue when Condition is true, otherwise EvalFalse.
 */
using Microsoft.Maui.Controls;

namespace Zendavia.ConditionalRendering;

public class If : Conditional
{
}
