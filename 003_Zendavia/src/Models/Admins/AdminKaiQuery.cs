/*
 * Holds an editable admin query record with a snapshot of some of its fields, so the UI can tell
 * whether it was edited and then commit or undo. AcceptChanges stores the snapshot, RejectChanges
 * copies it back and IsDirty compares against it. Id, Image, Type and FileType are outside the
 * snapshot, so edits to them never mark the record dirty.
 */
using System;
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;

namespace Zendavia.Models.Admins;

public partial class AdminKaiQuery : ZendaviaPresentationObject
{
    [ObservableProperty]
    long id;

    [ObservableProperty]
    string query = "";

    [ObservableProperty]
    string title = "";

    [ObservableProperty]
    long? sortOrder;

    [ObservableProperty]
    string image;

    [ObservableProperty]
    [NotifyPropertyChangedFor("DailyDateString")]
    DateTime? dailyDate;

    [ObservableProperty]
    bool enabled;

    [ObservableProperty]
    string type = "";

    [ObservableProperty]
    bool imageEdited;

    [ObservableProperty]
    string fileType;

    /// <summary>
    /// These hold empty strings, null and false until AcceptChanges first runs, so a record filled
    /// with data reads as dirty until it is accepted.
    /// </summary>
    string _originalTitle = "";
    string _originalQuery = "";
    long? _originalSortOrder;
    bool _originalEnabled;
    bool _originalImageEdited;
    DateTime? _originalDailyDate;

    public void AcceptChanges()
    {
        // 1. Save your current data as the 'Original' data
        _originalTitle = Title;
        _originalQuery = Query;
        _originalSortOrder = SortOrder;
        _originalEnabled = Enabled;
        _originalDailyDate = DailyDate;
        _originalImageEdited = ImageEdited;

        // 2. Signal the UI that IsDirty is back to false
        OnPropertyChanged(nameof(IsDirty));
    }

    public void RejectChanges()
    {
        // 1. Revert properties to their original stored values and clear the image edit flag
        Title = _originalTitle;
        Query = _originalQuery;
        SortOrder = _originalSortOrder;
        Enabled = _originalEnabled;
        DailyDate = _originalDailyDate;
        ImageEdited = false;

        // 2. Signal the UI that IsDirty may have changed
        OnPropertyChanged(nameof(IsDirty));
    }

    /// <summary>
    /// Computed on every read; the property setters here never announce it, and only AcceptChanges
    /// and RejectChanges do.
    /// </summary>
    public bool IsDirty =>
        Title != _originalTitle ||
        Query != _originalQuery ||
        SortOrder != _originalSortOrder ||
        Enabled != _originalEnabled ||
        DailyDate != _originalDailyDate ||
        ImageEdited != _originalImageEdited;

    /// <summary>
    /// Month/day/year with the culture's date separator; an empty string when no date is set.
    /// </summary>
    public string DailyDateString => DailyDate.HasValue ? DailyDate.Value.ToString("MM/dd/yyyy"): "";
}
