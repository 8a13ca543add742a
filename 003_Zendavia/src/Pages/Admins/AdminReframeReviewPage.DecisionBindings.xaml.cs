/*
 * Builds compiled, typed bindings that each read one property of an AdminReframeDecisionDto, for
 * views whose binding context is a decision record.
 */
using Zendavia.Shared.Dtos.v1.Admins.Reframe;
using Microsoft.Maui.Controls;

namespace Zendavia.Pages.Admins;

public partial class AdminReframeReviewPage
{
    /// <summary>
    /// Each factory expects the binding context to be an AdminReframeDecisionDto, and its static
    /// lambda captures no state.
    /// </summary>
    private static BindingBase CreateDecidedAtBinding() =>
        BindingBase.Create(static (AdminReframeDecisionDto decision) => decision.DecidedAt);

    private static BindingBase CreateVerdictBinding() =>
        BindingBase.Create(static (AdminReframeDecisionDto decision) => decision.Verdict);

    private static BindingBase CreateOriginBinding() =>
        BindingBase.Create(static (AdminReframeDecisionDto decision) => decision.Origin);

    private static BindingBase CreateNoteBinding() =>
        BindingBase.Create(static (AdminReframeDecisionDto decision) => decision.Note);
}
