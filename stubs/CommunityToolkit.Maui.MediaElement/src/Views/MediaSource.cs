// Stand-in for CommunityToolkit.Maui.Views.MediaSource (the package is not served here).
namespace CommunityToolkit.Maui.Views;

/// <summary>What a media element plays: a URI (web address or file path).</summary>
[System.ComponentModel.TypeConverter(typeof(CommunityToolkit.Maui.MediaElement.Converters.MediaSourceConverter))]
public class MediaSource
{
	public MediaSource(Uri uri) => Uri = uri;

	public Uri Uri { get; }

	public static MediaSource FromUri(string uri) => new(new Uri(uri, UriKind.RelativeOrAbsolute));

	public static implicit operator MediaSource?(string? source)
		=> string.IsNullOrWhiteSpace(source) ? null : FromUri(source);

	public override string ToString() => Uri.ToString();
}
