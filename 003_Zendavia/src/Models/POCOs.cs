/*
 * Defines observable presentation models for paging, parental ratings, pills, poll options and
 * progress, built on the toolkit's source-generated change notification. Computed properties such
 * as the vote text and progress percentage are re-announced through NotifyPropertyChangedFor
 * whenever the values they read change. The pagination filter also raises its own event when the
 * page number changes.
 */
using System.Text.Json.Serialization;
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;
using Zendavia.Resources.Strings;

namespace Zendavia.Models;

public partial class PaginationFilter : ZendaviaPresentationObject
{
    [ObservableProperty]
    public partial int TotalCount { get; set; }
    [ObservableProperty]
    public partial int TotalPages { get; set; }
    [ObservableProperty]
    public partial int PageNumber { get; set; } = 1;
    [ObservableProperty]
    public partial int PageSize { get; set; } = 10;
    [ObservableProperty]
    public partial string? LastSeenValue { get; set; }
    [ObservableProperty]
    public partial long? LastSeenId { get; set; }
    [ObservableProperty]
    public partial DateTime? LastSeenDate { get; set; }
    [ObservableProperty]
    public partial string? OrderByColumn { get; set; }
    [ObservableProperty]
    public partial bool Ascending { get; set; }
    
    /// <summary>
    /// Raised from OnPageNumberChanged, which the generated setter calls only when the new page
    /// number differs from the old one, so assigning the current page again fires nothing.
    /// </summary>
    public event Action<int>? PageChanged;

    partial void OnPageNumberChanged(int value)
    {
        PageChanged?.Invoke(PageNumber);
    }

    /// <summary>
    /// Clears counts, the last-seen value, id and date, and the sort column, but keeps PageSize and
    /// Ascending. Setting PageNumber to 1 raises PageChanged(1) only if the page was not already 1.
    /// </summary>
    public void Reset()
    {
        this.TotalCount = 0;
        this.TotalPages = 0;
        this.PageNumber = 1;
        this.LastSeenValue = null;
        this.LastSeenId = null;
        this.LastSeenDate = null;
        this.OrderByColumn = null;
    }
}

public partial class ParentalRating : ZendaviaPresentationObject
{
    [ObservableProperty]
    public partial long Id { get; set; }
    [ObservableProperty]
    public partial string RatingBody { get; set; }
    [ObservableProperty]
    public partial string RatingName { get; set; }
    [ObservableProperty]
    public partial string? RatingImage { get; set; }
}

public partial class Pill : ZendaviaPresentationObject
{
    [ObservableProperty]
    public partial bool IsActive { get; set; }
    [ObservableProperty]
    public partial int PillIndex { get; set; }
}

public partial class PollOption : ZendaviaPresentationObject
{
    /// <summary>
    /// Ignored for JSON since it is derived from Votes, whose NotifyPropertyChangedFor refreshes
    /// bindings to this text.
    /// </summary>
    [JsonIgnore]
    public string VotesString => string.Format(Strings.Social_VotesFmt, Votes);
    [ObservableProperty]
    public partial long Id { get; set; }
    [ObservableProperty]
    public partial string Option { get; set; } = string.Empty;
    [ObservableProperty]
    public partial DateTime CreatedAt { get; set; }
    [ObservableProperty]
    public partial DateTime UpdatedAt { get; set; }
    [ObservableProperty]
    public partial long Post_id { get; set; }
    [ObservableProperty]
    public partial int Option_like_count { get; set; }
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(VotesString))]
    public partial int Votes { get; set; }
    [ObservableProperty]
    public partial bool Liked { get; set; }
}

public partial class ProgressTracker : ZendaviaPresentationObject
{
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(PercentageComplete))]
    [NotifyPropertyChangedFor(nameof(PercentageString))]
    public partial int Current { get; set; }
    
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(PercentageComplete))]
    [NotifyPropertyChangedFor(nameof(PercentageString))]
    public partial int Maximum { get; set; }
    
    /// <summary>
    /// A Maximum of zero or less yields 0 instead of dividing, e.g. Current 3 and Maximum 8 give
    /// 0.375.
    /// </summary>
    public double PercentageComplete => Maximum > 0 ? (double)Current / Maximum : 0;
    /// <summary>
    /// The int cast truncates, so 0.375 becomes 37.5, then 37, shown as "37%".
    /// </summary>
    public string PercentageString => $"{(int)(PercentageComplete * 100)}%";
}
