using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;
using Zendavia.Utilities;

namespace Zendavia.Models.Transfers;

/// <summary>
/// An item being transferred; either uploaded or downloaded.
/// </summary>
public partial class TransferItem : ZendaviaPresentationObject
{
    /// <summary>
    /// Gets or sets the cancellation token source for this transfer.
    /// </summary>
    public CancellationTokenSource? CancellationTokenSource;

    /// <summary>
    /// Gets or sets the ID.
    /// </summary>
    [ObservableProperty]
    public partial long Id { get; set; }

    /// <summary>
    /// Gets or sets the type
    /// </summary>
    [ObservableProperty]
    public partial string Type { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the name
    /// </summary>
    [ObservableProperty]
    public partial string Name { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the file path
    /// </summary>
    [ObservableProperty]
    public partial string FilePath { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the URL
    /// </summary>
    [ObservableProperty]
    public partial string Url { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the cover image (if applicable)
    /// </summary>
    [ObservableProperty]
    public partial string? CoverImage { get; set; }

    /// <summary>
    /// Gets or sets the progress
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(ProgressAsPercent))]
    [NotifyPropertyChangedFor(nameof(Complete))]
    public partial double Progress { get; set; }

    /// <summary>
    /// The last time progress was updated, in <see cref="DateTime.UtcNow"/>.
    /// </summary>
    public DateTime LastProgressUpdate = DateTime.MinValue;

    /// <summary>
    /// Gets the cancellation token for this transfer.
    /// </summary>
    public CancellationToken Token => CancellationTokenSource?.Token ?? CancellationToken.None;

    /// <summary>
    /// Cancels this transfer.
    /// </summary>
    public void Cancel()
    {
        // A null source leaves nothing to cancel, so the call is a no-op and Token stays
        // CancellationToken.None for any work started from this item.
        CancellationTokenSource?.Cancel();
    }

    /// <summary>
    /// Gets a value indicating whether the transfer is currently paused.
    /// </summary>
    [ObservableProperty]
    public partial bool IsPaused { get; set; }

    /// <summary>
    /// Gets or sets the file size
    /// </summary>
    [ObservableProperty]
    public partial long FileSize { get; set; }

    /// <summary>
    /// Gets a value indicating whether the transfer is
    /// considered completed (100% progress, with no error)
    /// </summary>
    public bool Complete => Progress == 1 && !HasError;

    /// <summary>
    /// Gets a value indicating whether the transfer has errored.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(Complete))]
    public partial bool HasError { get; set; }

    /// <summary>
    /// Gets or sets the error message.
    /// </summary>
    [ObservableProperty]
    public partial string? ErrorMessage { get; set; }

    /// <summary>
    /// Gets or sets the number of bytes processed.
    /// </summary>
    public long BytesProcessed;

    /// <summary>
    /// Gets the progress as a 1dp percent.
    /// </summary>
    public string ProgressAsPercent => $"{Progress:P1}";

    /// <summary>
    /// Gets or sets the date the transfer was completed.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(CompletedDateTime))]
    public partial DateTime CompletedDate { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Gets the <see cref="CompletedDate"/> as a <see cref="string"/>.
    /// </summary>
    public string CompletedDateTime => CompletedDate.ToString("G", AppCulture.Current);

    /// <summary>
    /// Gets or sets the content type.
    /// </summary>
    public required string ContentType { get; set; }

    /// <summary>
    /// Gets or sets a delegate invoked when the item is completed.
    /// </summary>
    public Func<Task>? OnCompletedAsync { get; set; }

    /// <summary>
    /// Gets or sets a delegate invoked when the item has errored.
    /// </summary>
    public Func<Task>? OnErroredAsync { get; set; }

    /// <summary>
    /// Sets progress, but throttles the value
    /// to one update per half second.
    /// </summary>
    /// <param name="newValue">The new progress value.</param>
    /// <exception cref="InvalidOperationException">Thrown when the value is out of range.</exception>
    public void SetProgressThrottled(double newValue)
    {
        // Progress is a fraction from 0 to 1, not a percentage, because ProgressAsPercent formats
        // it with P1 and Complete compares it to exactly 1; passing 50 for half done throws here.
        if (newValue < 0 || newValue > 1)
        {
            throw new InvalidOperationException("Progress throttle out of range");
        }

        // A final value of 1 bypasses the half-second window so completion is never dropped;
        // intermediate values are discarded, not queued, so a value of 0.4 arriving 0.2 s after
        // 0.3 is lost until the next call after the window.
        if ((DateTime.UtcNow - LastProgressUpdate).TotalSeconds >= 0.5 || newValue >= 1)
        {
            // Setting Progress also raises change notifications for ProgressAsPercent and
            // Complete, so bound views refresh both from this one assignment.
            Progress = newValue;
            // The timestamp is taken only when a value is applied, so skipped calls never push the
            // window forward.
            LastProgressUpdate = DateTime.UtcNow;
        }
    }
}
