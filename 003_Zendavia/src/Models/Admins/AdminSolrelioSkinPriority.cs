/*
 * Wraps one skin DTO for admin editing of its priority and availability window. The constructor
 * copies the fixed identity fields and calls ApplySavedSettings, which stores the saved values in
 * UTC and splits them into date, time and open-bound flags for the editors. GetStartDateUtc and
 * GetEndDateUtc later join those editors back into UTC values, with DateTime.MinValue and
 * DateTime.MaxValue standing for open bounds.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;
using Zendavia.Shared.Dtos.v1;

namespace Zendavia.Models.Admins;

public partial class AdminSolrelioSkinPriority : ZendaviaPresentationObject
{
    #region Data
    public long Id { get; }
    public string Name { get; }
    public string Description { get; }
    /// <summary>
    /// Last saved values in UTC; only ApplySavedSettings changes them, and BuildDate compares
    /// against them.
    /// </summary>
    public long PersistedPriority { get; private set; }
    public DateTime PersistedStartDate { get; private set; }
    public DateTime PersistedEndDate { get; private set; }
    #endregion

    #region Editable State
    [ObservableProperty]
    public partial string PriorityText { get; set; } = string.Empty;

    [ObservableProperty]
    public partial string ErrorMessage { get; set; } = string.Empty;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(HasStartDate))]
    public partial bool AlwaysAvailable { get; set; }

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(HasEndDate))]
    public partial bool NoExpiry { get; set; }

    [ObservableProperty]
    public partial DateTime StartDate { get; set; }

    [ObservableProperty]
    public partial DateTime EndDate { get; set; }

    [ObservableProperty]
    public partial TimeSpan StartTime { get; set; }

    [ObservableProperty]
    public partial TimeSpan EndTime { get; set; }
    #endregion

    #region Visual
    public bool HasStartDate => !AlwaysAvailable;
    public bool HasEndDate => !NoExpiry;

    /// <summary>
    /// Widens the default 1900 to 2100 range to cover both dates, so a year of 1850 gives 1 January
    /// 1850 as the minimum.
    /// </summary>
    public DateTime MinimumPickerDate => new(Math.Min(1900, Math.Min(StartDate.Year, EndDate.Year)), 1, 1);
    public DateTime MaximumPickerDate => new(Math.Max(2100, Math.Max(StartDate.Year, EndDate.Year)), 12, 31);
    #endregion

    public AdminSolrelioSkinPriority(SolrelioSkinDto dto)
    {
        Id = dto.Id;
        Name = dto.Name;
        Description = dto.Description;
        ApplySavedSettings(dto);
    }

    /// <summary>
    /// Unspecified values are relabelled as UTC without shifting the clock time, while Local values
    /// are converted.
    /// </summary>
    public static DateTime AsUtc(DateTime value) => value.Kind switch
    {
        DateTimeKind.Utc => value,
        DateTimeKind.Local => value.ToUniversalTime(),
        _ => DateTime.SpecifyKind(value, DateTimeKind.Utc),
    };

    public void ApplySavedSettings(SolrelioSkinDto dto)
    {
        PersistedPriority = dto.Priority;
        PersistedStartDate = AsUtc(dto.StartDate);
        PersistedEndDate = AsUtc(dto.EndDate);

        PriorityText = dto.Priority.ToString(System.Globalization.CultureInfo.InvariantCulture);
        // The MinValue and MaxValue sentinels mark an open start or end.
        AlwaysAvailable = PersistedStartDate.Ticks == DateTime.MinValue.Ticks;
        NoExpiry = PersistedEndDate.Ticks == DateTime.MaxValue.Ticks;

        // Open bounds seed the editors with today and tomorrow at UTC midnight, so clearing a flag
        // shows a usable range.
        var now = DateTime.UtcNow.Date;
        StartDate = AlwaysAvailable ? now : PersistedStartDate.Date;
        EndDate = NoExpiry ? now.AddDays(1) : PersistedEndDate.Date;
        StartTime = AlwaysAvailable ? TimeSpan.Zero : PersistedStartDate.TimeOfDay;
        EndTime = NoExpiry ? TimeSpan.Zero : PersistedEndDate.TimeOfDay;

        // The picker bounds are computed from StartDate and EndDate without generated
        // notifications, so bound views are told here.
        OnPropertyChanged(nameof(MinimumPickerDate));
        OnPropertyChanged(nameof(MaximumPickerDate));
    }

    public DateTime GetStartDateUtc()
    {
        return BuildDate(AlwaysAvailable, DateTime.MinValue, StartDate, StartTime, PersistedStartDate);
    }

    public DateTime GetEndDateUtc()
    {
        return BuildDate(NoExpiry, DateTime.MaxValue, EndDate, EndTime, PersistedEndDate);
    }

    private static DateTime BuildDate(bool unbounded, DateTime sentinel, DateTime date, TimeSpan time, DateTime persisted)
    {
        if (unbounded)
            return DateTime.SpecifyKind(sentinel, DateTimeKind.Utc);

        // An untouched date and time return the saved value as is; otherwise the parts are joined
        // and labelled UTC, so a date with time 13:30 gives 13:30 UTC on that day.
        if (date.Date == persisted.Date && time == persisted.TimeOfDay)
            return persisted;

        return DateTime.SpecifyKind(date.Date.Add(time), DateTimeKind.Utc);
    }
}
