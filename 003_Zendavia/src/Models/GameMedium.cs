/*
 * Describes one game medium whose string is shown as image or video by its type, with selection
 * and upload-tile flags kept out of JSON.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System.Text.Json.Serialization;
using Zendavia.Mvvm;

namespace Zendavia.Models;

public partial class GameMedium : ZendaviaPresentationObject
{
    [ObservableProperty] private long id;
    [ObservableProperty] private Guid guidId;
    [ObservableProperty] [NotifyPropertyChangedFor(nameof(ImageMedium), nameof(VideoMedium))] private string medium;
    [ObservableProperty] private string videoThumbnail;
    [JsonIgnore] [ObservableProperty] private bool selected;
    [JsonIgnore] [ObservableProperty] private bool _isUploadTile;

    /// <summary>
    /// Defaults to Image, and any change notifies both type checks and both medium accessors.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsImage), nameof(IsVideo), nameof(ImageMedium), nameof(VideoMedium))]
    private string mediumType = "Image";

    /// <summary>
    /// With MediumType "Video", ImageMedium is null and VideoMedium returns Medium.
    /// </summary>
    public string ImageMedium => IsImage ? Medium : null;
    public string VideoMedium => IsVideo ? Medium : null;

    public bool IsImage => MediumType == "Image";
    public bool IsVideo => MediumType == "Video";
}
