/*
 * Lists the two known hold codes and checks whether a string exactly matches either one.
 */
namespace Zendavia.Shared.Constants;

public static class ReframeHolds
{
    public const string NeedsNewSource = "needs-new-source";
    public const string NeedsReviewedCut = "needs-reviewed-cut";

    public static bool IsKnown(string hold) =>
        hold is NeedsNewSource or NeedsReviewedCut;
}
