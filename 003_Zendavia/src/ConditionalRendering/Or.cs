/*
 * Shows EvalTrue when either Condition or SecondCondition is true, otherwise EvalFalse.
 */
using Microsoft.Maui.Controls;

namespace Zendavia.ConditionalRendering;

public class Or : BooleanConditional
{
    protected override bool EvaluateCondition()
    {
        return Condition || SecondCondition;
    }
}
