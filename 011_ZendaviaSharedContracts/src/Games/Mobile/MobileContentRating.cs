namespace Zendavia.Shared.Contracts.Games.Mobile;

/// <param name="Body">The part-3 authority that owns the rating, e.g. "PEGI" or "ESRB".</param>
/// <param name="Name">The rating category in that authority's vocabulary, e.g. "PEGI 16" or "T".</param>
/// <param name="MinimumAge">Minimum recommended age in years. 0 when the body publishes none (ESRB "E/EC", BBFC "U").</param>
public sealed record MobileContentRating(string Body, string Name, int MinimumAge);
