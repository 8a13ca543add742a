/*
 * Builds the template that shows each bound decision item as one 12-point label reading its
 * decision time, verdict, origin and note on a single line.
 */
using Zendavia.Controls.Layout;
using Zendavia.Shared.Dtos.v1.Admins.Reframe;
using Microsoft.Maui.Controls;

namespace Zendavia.Pages.Admins;

public partial class AdminReframeReviewPage : CoreContentPage
{
    /// <summary>
    /// The factory runs once for each item shown, so every row gets its own spans, and the bindings
    /// resolve against that row's binding context.
    /// </summary>
    private static DataTemplate CreateDecisionTemplate() => new(() =>
    {
        var decidedAtSpan = new Span();
        // Using nameof ties each binding path to the DTO property name, so renaming the property
        // fails the build instead of leaving an empty span.
        decidedAtSpan.SetBinding(Span.TextProperty, new Binding(nameof(AdminReframeDecisionDto.DecidedAt)));

        var verdictSpan = new Span { FontAttributes = FontAttributes.Bold };
        verdictSpan.SetBinding(Span.TextProperty, new Binding(nameof(AdminReframeDecisionDto.Verdict)));

        var originSpan = new Span();
        originSpan.SetBinding(Span.TextProperty, new Binding(nameof(AdminReframeDecisionDto.Origin)));

        var noteSpan = new Span();
        noteSpan.SetBinding(Span.TextProperty, new Binding(nameof(AdminReframeDecisionDto.Note)));

        // The span order fixes the text as "DecidedAt - Verdict by Origin - Note". The separators
        // are literal, so they still appear when a bound value is empty.
        var formatted = new FormattedString();
        formatted.Spans.Add(decidedAtSpan);
        formatted.Spans.Add(new Span { Text = " - " });
        formatted.Spans.Add(verdictSpan);
        formatted.Spans.Add(new Span { Text = " by " });
        formatted.Spans.Add(originSpan);
        formatted.Spans.Add(new Span { Text = " - " });
        formatted.Spans.Add(noteSpan);

        return new Label
        {
            FontSize = 12,
            FormattedText = formatted
        };
    });
}
