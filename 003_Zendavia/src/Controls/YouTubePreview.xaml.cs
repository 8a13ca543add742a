/*
 * Shows a thumbnail for a YouTube link and opens the link when tapped. Setting VideoUrl triggers
 * OnVideoUrlChanged, which extracts the video ID and points the Thumbnail image at the matching
 * preview image. A tap hands the stored URL to the system launcher.
 */
using Microsoft.Maui.ApplicationModel;
using System.Runtime.CompilerServices;
using System.Web;

namespace Zendavia.Controls;

public partial class YouTubePreview : ContentView
{
    public string VideoUrl
    {
        get => (string)GetValue(VideoUrlProperty);
        set => SetValue(VideoUrlProperty, value);
    }

    public static readonly BindableProperty VideoUrlProperty =
        BindableProperty.Create(
            nameof(VideoUrl),
            typeof(string),
            typeof(YouTubePreview),
            propertyChanged: OnVideoUrlChanged);

    public YouTubePreview()
    {
        InitializeComponent();
    }

    private static void OnVideoUrlChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var control = (YouTubePreview)bindable;

        // A null value fails the pattern, so clearing VideoUrl leaves the current thumbnail in
        // place.
        if (newValue is string url)
            control.LoadPreview(url);
    }

    private async void LoadPreview(string url)
    {
        string videoId = GetYouTubeVideoId(url);
        if (string.IsNullOrWhiteSpace(videoId))
            return;

        Thumbnail.Source = $"https://img.youtube.com/vi/{videoId}/mqdefault.jpg";
    }

    /// <summary>
    /// For youtube.com hosts this returns the v query value, so v=abc gives abc. For youtu.be hosts
    /// it returns the path without slashes, so /abc gives abc. Relative URLs and other hosts give
    /// null.
    /// </summary>
    private static string? GetYouTubeVideoId(string url)
    {
        if (!Uri.TryCreate(url, UriKind.Absolute, out Uri? uri))
            return null;

        if (uri.Host.Contains("youtube.com"))
        {
            var query = HttpUtility.ParseQueryString(uri.Query);
            return query["v"];
        }

        if (uri.Host.Contains("youtu.be"))
        {
            return uri.AbsolutePath.Trim('/');
        }

        return null;
    }

    private async void OnPreviewTapped(object sender, TappedEventArgs e)
    {
        if (string.IsNullOrWhiteSpace(VideoUrl))
            return;

        // Opens the full stored URL rather than the extracted ID, so a link with no ID still
        // opens.
        await Launcher.Default.OpenAsync(VideoUrl);
    }
}
