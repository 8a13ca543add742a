/*
 * Presents an admin kollection set as bindable properties, using the toolkit's generated change
 * hooks to keep several pairs of properties in step. Each colour is stored as an ARGB integer and
 * mirrored as a hex string, and editing either side writes the other. Start and end moments are
 * split into a date part and a time-of-day part, and a change to either part rebuilds the full
 * value. Read-only properties such as the platform label, the formatted dates and the banner
 * display are refreshed through NotifyPropertyChangedFor on their source fields.
 */
using System.Drawing;
using Color = System.Drawing.Color;
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;

namespace Zendavia.Models.Admins.KollectionSets;

public partial class AdminKollectionSet : ZendaviaPresentationObject
{
    [ObservableProperty]
    private long id;
    
    [ObservableProperty]
    private string name = string.Empty;
    
    [ObservableProperty]
    private string description = string.Empty;

    [ObservableProperty]
    private bool enabled;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(PlatformLabel))]
    private bool isMobile;
    
    public string PlatformLabel =>
        IsMobile ? "Mobile" : "Desktop";

    [ObservableProperty]
    private DateTime updatedDate = DateTime.MinValue;

    [ObservableProperty]
    private DateTime createdDate = DateTime.MinValue;
    
    /// <summary>
    /// Field initializers bypass the generated setters, so the string mirrors stay empty until a
    /// colour is assigned through the property.
    /// </summary>
    [ObservableProperty]
    private int backgroundColorArgb = Color.Transparent.ToArgb();
    
    [ObservableProperty]
    private int bannerColorArgb = Color.Transparent.ToArgb();
    
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(StartDateAsString))]
    private DateTime startDate;
    
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(EndDateAsString))]
    private DateTime endDate;
    
    [ObservableProperty]
    private string backgroundColorArgbAsString = string.Empty;
    
    [ObservableProperty]
    private string bannerColorArgbAsString = string.Empty;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(BannerDisplay))]
    private string bannerUrl;
    /// <summary>
    /// Tries plain decimal first, so six decimal digits such as 123456 are read as a number, not
    /// hex. Otherwise one leading # is dropped and exactly six or eight hex digits are accepted.
    /// Blank input or any other length returns false with argb left at 0.
    /// </summary>
    private bool TryParseColor(string input, out int argb)
    {
        argb = 0;

        if (string.IsNullOrWhiteSpace(input))
            return false;

        input = input.Trim();

        // Case 1: integer ARGB (e.g., "-12345678")
        if (int.TryParse(input, out var parsedInt))
        {
            argb = parsedInt;
            return true;
        }

        // Case 2: hex string with "#"
        if (input.StartsWith("#"))
            input = input.Substring(1);

        // Case 3: RGB hex (6 chars)
        if (input.Length == 6 &&
            int.TryParse(input, System.Globalization.NumberStyles.HexNumber, null, out var rgbHex))
        {
            // For example, FF8000 parses to 0xFF8000 and becomes 0xFFFF8000. Because that value
            // exceeds int.MaxValue, unchecked keeps its bit pattern as a negative int.
            argb = unchecked((int)(0xFF000000 | rgbHex)); // force opaque alpha
            return true;
        }

        // Case 4: ARGB hex (8 chars)
        if (input.Length == 8 &&
            int.TryParse(input, System.Globalization.NumberStyles.HexNumber, null, out var argbHex))
        {
            argb = argbHex;
            return true;
        }

        return false;
    }
    
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(BannerDisplay), nameof(HasNewBanner))]
    private string newBanner;

    /// <summary>
    /// A pending upload takes priority over the saved URL. HasNewBanner is true for any non-null
    /// value, including an empty string.
    /// </summary>
    public string BannerDisplay => NewBanner ?? BannerUrl;
    public bool HasNewBanner => NewBanner != null;
    
    [ObservableProperty]
    private string newBannerFileType;
    
    [ObservableProperty]
    private DateTime startDateDate;

    [ObservableProperty]
    private TimeSpan startDateTime;
    
    
    [ObservableProperty]
    private DateTime endDateDate;

    [ObservableProperty]
    private TimeSpan endDateTime;
    
    /// <summary>
    /// The custom format gives 12-hour time with an AM/PM designator, and the slash becomes the
    /// current culture's date separator.
    /// </summary>
    public string StartDateAsString =>
        StartDate.ToString("MM/dd/yyyy h:mm tt");

    public string EndDateAsString =>
        EndDate.ToString("MM/dd/yyyy h:mm tt");
    
    
    
    /// <summary>
    /// Each part assignment fires the part hooks further down, which write StartDate again from
    /// both parts.
    /// </summary>
    partial void OnStartDateChanged(DateTime value)
    {
        StartDateDate = value.Date;
        StartDateTime = value.TimeOfDay;
    }

    partial void OnEndDateChanged(DateTime value)
    {
        EndDateDate = value.Date;
        EndDateTime = value.TimeOfDay;
    }
    
    /// <summary>
    /// Only the RGB part is shown as text for opaque colours; other colours show all eight ARGB
    /// digits, so reparsing that text keeps the alpha.
    /// </summary>
    partial void OnBackgroundColorArgbChanged(int value)
    {
        var rgb = value & 0x00FFFFFF;
        // For example, 0xFF336699 becomes #336699, while 0x80336699 becomes #80336699.
        BackgroundColorArgbAsString = ((uint)value >> 24) == 0xFF ? $"#{rgb:X6}" : $"#{value:X8}";
    }
    
    partial void OnBannerColorArgbChanged(int value)
    {
        var rgb = value & 0x00FFFFFF;
        BannerColorArgbAsString = ((uint)value >> 24) == 0xFF ? $"#{rgb:X6}" : $"#{value:X8}";
    }
    
    partial void OnBackgroundColorArgbAsStringChanged(string? value)
    {
        // Text that fails to parse leaves the integer unchanged. Because the integer is written
        // only when it differs, text produced from the integer parses back to the same value and
        // the exchange stops there.
        if(TryParseColor(value, out var parsedBackgroundColor) && BackgroundColorArgb != parsedBackgroundColor)
            BackgroundColorArgb = parsedBackgroundColor;
    }
    
    partial void OnBannerColorArgbAsStringChanged(string? value)
    {
        if(TryParseColor(value, out var parsedBannerColor) && BannerColorArgb != parsedBannerColor)
            BannerColorArgb = parsedBannerColor;
    }


 
    
    
    partial void OnStartDateDateChanged(DateTime value)
    {
        // A picked date combines with the stored time; with a time of 14:30, the result is that
        // day at 2:30 PM.
        StartDate = value.Date + StartDateTime;
    }

    partial void OnStartDateTimeChanged(TimeSpan value)
    {
        // Calling .Date drops any time component stored in the date part, so only the new time of
        // day is added.
        StartDate = StartDateDate.Date + value;
    }
    
    partial void OnEndDateDateChanged(DateTime value)
    {
        EndDate = value.Date + EndDateTime;
    }

    partial void OnEndDateTimeChanged(TimeSpan value)
    {
        EndDate = EndDateDate.Date + value;
    }
    
}
