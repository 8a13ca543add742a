/*
 * Shows EvalTrue only when Condition and SecondCondition are both true.
 */
using Microsoft.Maui.Controls;

namespace Zendavia.ConditionalRendering;

public class And : BooleanConditional
{
    protected override bool EvaluateCondition()
    {
        return Condition && SecondCondition;
    }
}
