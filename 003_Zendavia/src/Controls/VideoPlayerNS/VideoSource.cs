using System.ComponentModel;
using System.Globalization;

namespace Zendavia.Controls.VideoPlayerNS;

/// <summary>
/// What a <see cref="VideoPlayer"/> plays: a web address or a local file.
/// </summary>
public abstract class VideoSource : Element
{
    public static VideoSource FromUri(string uri) => new UriVideoSource { Uri = uri };

    public static VideoSource FromFile(string file) => new FileVideoSource { File = file };

    /// <summary>
    /// Lets a bound string (GameMediaPreviewViewModel.VideoSource) set the player's source: an
    /// absolute address is played as a web address, anything else as a file.
    /// </summary>
    public static implicit operator VideoSource?(string? source)
    {
        if (string.IsNullOrWhiteSpace(source))
        {
            return null;
        }

        return System.Uri.TryCreate(source, UriKind.Absolute, out var uri) && !uri.IsFile
            ? FromUri(source)
            : FromFile(source);
    }
}

public class UriVideoSource : VideoSource
{
    public static readonly BindableProperty UriProperty =
        BindableProperty.Create(nameof(Uri), typeof(string), typeof(UriVideoSource));

    public string? Uri
    {
        get => (string?)GetValue(UriProperty);
        set => SetValue(UriProperty, value);
    }
}

public class FileVideoSource : VideoSource
{
    public static readonly BindableProperty FileProperty =
        BindableProperty.Create(nameof(File), typeof(string), typeof(FileVideoSource));

    public string? File
    {
        get => (string?)GetValue(FileProperty);
        set => SetValue(FileProperty, value);
    }
}

/// <summary>
/// Turns a XAML string into a <see cref="VideoSource"/> the same way the implicit conversion does.
/// </summary>
public class VideoSourceConverter : TypeConverter
{
    public override bool CanConvertFrom(ITypeDescriptorContext? context, Type sourceType)
        => sourceType == typeof(string);

    public override object? ConvertFrom(ITypeDescriptorContext? context, CultureInfo? culture, object value)
        => (VideoSource?)(value as string);
}
